CREATE PROCEDURE [dbo].[SelectCondicaoPagamento]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active payment conditions, by form of payment and code, with the form,
    -- payment type, billing (its number of instalments, as "3x") and family.
    SELECT CP.Id AS IdCondicaoPagamento, CP.IdFormaPagamento, FP.Descricao AS FormaPagamento, CP.IdTipoPagamento, TP.Nome AS TipoPagamento,
           CP.IdFaturamento, CAST(FT.QuantidadeVezes AS VARCHAR(10)) + 'x' AS Faturamento, CP.IdFamilia, FM.Nome AS Familia
    FROM [dbo].[CondicaoPagamento] CP
    INNER JOIN [dbo].[FormaPagamento] FP ON FP.Id = CP.IdFormaPagamento
    LEFT JOIN [dbo].[Valor] TP ON TP.Id = CP.IdTipoPagamento
    LEFT JOIN [dbo].[Faturamento] FT ON FT.Id = CP.IdFaturamento
    LEFT JOIN [dbo].[Familia] FM ON FM.Id = CP.IdFamilia
    WHERE CP.IdEmpresa = @IdEmpresa
      AND CP.Ativo = 1
    ORDER BY FP.Descricao, CP.IdFormaPagamento, CP.Codigo, CP.Id
END
