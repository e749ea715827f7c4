CREATE PROCEDURE [dbo].[SelectDivulgacaoProdutoTipoDivulgacao]
    @IdEmpresa INT
AS
BEGIN
    -- The active promotion types of the company's active product promotions, with the type's
    -- name, by promotion and type name.
    SELECT DT.Id AS IdDivulgacaoProdutoTipoDivulgacao, V.Nome AS TipoDivulgacao, DT.IdTipoDivulgacao, DT.IdDivulgacaoProduto
    FROM [dbo].[DivulgacaoProdutoTipoDivulgacao] DT
    INNER JOIN [dbo].[DivulgacaoProduto] D ON D.Id = DT.IdDivulgacaoProduto
    INNER JOIN [dbo].[Valor] V ON V.Id = DT.IdTipoDivulgacao
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = 1
      AND DT.Ativo = 1
    ORDER BY D.Nome, V.Nome
END
