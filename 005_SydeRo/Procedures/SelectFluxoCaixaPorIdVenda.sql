CREATE PROCEDURE [dbo].[SelectFluxoCaixaPorIdVenda]
    @IdVendaSports INT
AS
BEGIN
    -- The cash-flow entries (instalments) of a sale, by due date, with the names of their type,
    -- payment status and changing user.
    SELECT F.Id, F.Ativo, F.DataInclusao, F.DataAtualizacao,
           F.IdTipoFluxoCaixa, T.Nome AS TipoFluxoCaixa, F.Observacao,
           F.DataPagamento, F.DataVencimento,
           F.IdTipoStatusPagamento, S.Nome AS TipoStatusPagamento,
           F.Valor, CONVERT(VARCHAR(30), F.Valor) AS ValorFormatado,
           F.IdVendaSports, F.IdUsuario, F.IdEmpresa, F.IdCliente,
           F.Motivo, F.IdUsuarioAlteracao, U.Nome AS UsuarioAlteracao,
           F.Boleto, F.IdIntegracao
    FROM [dbo].[FluxoCaixa] F
    LEFT JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
    LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuarioAlteracao
    WHERE F.IdVendaSports = @IdVendaSports
    ORDER BY F.DataVencimento, F.Id
END
