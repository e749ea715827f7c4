CREATE PROCEDURE [dbo].[SelectCondicaoPagamentoSports]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active payment conditions, with their payment form and product family.
    SELECT CP.Id, CP.Ativo, CP.Id AS IdCondicaoPagamento, CP.Codigo, CP.IdFormaPagamento,
           F.Descricao AS FormaPagamento, CP.IdFamilia, FA.Nome AS Familia
    FROM [dbo].[CondicaoPagamento] CP
    INNER JOIN [dbo].[FormaPagamento] F ON F.Id = CP.IdFormaPagamento
    LEFT JOIN [dbo].[Familia] FA ON FA.Id = CP.IdFamilia
    WHERE CP.IdEmpresa = @IdEmpresa AND CP.Ativo = 1
    ORDER BY CP.Codigo
END
