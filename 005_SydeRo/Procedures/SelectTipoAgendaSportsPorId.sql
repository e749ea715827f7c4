CREATE PROCEDURE [dbo].[SelectTipoAgendaSportsPorId]
    @Id INT
AS
BEGIN
    -- One agenda type, with the name of its school when it belongs to one.
    SELECT T.Id, T.Ativo, T.DataInclusao, T.DataAtualizacao, T.Descricao, T.Cor, T.IdEmpresa,
           T.IdCliente, C.Nome AS Cliente, T.Aula
    FROM [dbo].[TipoAgendaSports] T
    LEFT JOIN [dbo].[Cliente] C ON C.Id = T.IdCliente
    WHERE T.Id = @Id
END
