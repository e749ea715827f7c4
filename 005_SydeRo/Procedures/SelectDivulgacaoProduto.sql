CREATE PROCEDURE [dbo].[SelectDivulgacaoProduto]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active product promotions, by name.
    SELECT D.Id AS IdDivulgacaoProduto, D.Nome
    FROM [dbo].[DivulgacaoProduto] D
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = 1
    ORDER BY D.Nome
END
