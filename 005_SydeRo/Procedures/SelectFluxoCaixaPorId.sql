CREATE PROCEDURE [dbo].[SelectFluxoCaixaPorId]
    @Id INT
AS
BEGIN
    -- One cash-flow entry, with the names of its type, payment status and changing user.
    SELECT F.Id, F.Ativo, F.DataInclusao, F.DataAtualizacao,
           F.IdTipoFluxoCaixa, T.Nome AS TipoFluxoCaixa, F.Observacao,
           F.DataPagamento, F.DataVencimento,
           F.IdTipoStatusPagamento, S.Nome AS TipoStatusPagamento,
           F.Valor, CONVERT(VARCHAR(30), F.Valor) AS ValorFormatado,
           F.IdVendaSports, F.IdUsuario, F.IdEmpresa, F.IdCliente,
           F.Motivo, F.IdUsuarioAlteracao, U.Nome AS UsuarioAlteracao,
           F.Boleto, F.IdIntegracao
    FROM [dbo].[FluxoCaixa] F
    INNER JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
    INNER JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuarioAlteracao
    WHERE F.Id = @Id
END
