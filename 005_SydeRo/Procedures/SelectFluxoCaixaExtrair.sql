CREATE PROCEDURE [dbo].[SelectFluxoCaixaExtrair]
    @IdEmpresa INT,
    @IdCliente INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The cash-flow list of SelectFluxoCaixa, with the same filters, for the Excel export.
    SELECT F.Id, C.Nome AS Escola, T.Nome AS Tipo, F.Observacao,
           CONVERT(VARCHAR(10), F.DataVencimento, 103) AS DataVencimento,
           CONVERT(VARCHAR(10), F.DataPagamento, 103) AS DataPagamento,
           S.Nome AS StatusPagamento, F.Valor, F.IdVendaSports AS Venda, F.Motivo
    FROM [dbo].[FluxoCaixa] F
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
    LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1 AND (@IdCliente = 0 OR F.IdCliente = @IdCliente)
      AND F.DataVencimento >= @DataInicio AND F.DataVencimento < DATEADD(DAY, 1, @DataTermino)
    ORDER BY F.DataVencimento, F.Id
END
