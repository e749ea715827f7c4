CREATE PROCEDURE [dbo].[SelectTipoStatusAvaliacao]
    @IdEmpresa INT
AS
BEGIN
    -- The active evaluation status kinds (they belong to no company), each named by the domain
    -- value of the same code.
    SELECT T.Id, V.Nome, V.Descricao, V.IdDominio, T.Ativo, T.DataInclusao
    FROM [dbo].[TipoStatusAvaliacao] T
    LEFT JOIN [dbo].[Valor] V ON V.Id = T.Id
    WHERE T.Ativo = 1
    ORDER BY T.Id
END
