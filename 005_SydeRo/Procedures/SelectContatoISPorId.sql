CREATE PROCEDURE [dbo].[SelectContatoISPorId]
    @Id INT
AS
BEGIN
    -- One school contact with its school (the client) and role.
    SELECT CI.Id, CI.CodigoIS, CI.CodigoProtheus, CI.IdCliente, C.Nome AS Escola, CI.Nome, CI.IdCargoIS, T.Nome AS CargoIS, CI.Email, CI.Telefone,
           CI.ResponsavelPedido, CI.ContatoNPS, CI.ContatoFinanceiro, CI.Colecoes, CI.QuantidadeTurmas, CI.Ativo, CI.DataInclusao, CI.DataAtualizacao
    FROM [dbo].[ContatoIS] CI
    LEFT JOIN [dbo].[Cliente] C ON C.Id = CI.IdCliente
    LEFT JOIN [dbo].[TipoCargoIS] T ON T.Id = CI.IdCargoIS
    WHERE CI.Id = @Id
END
