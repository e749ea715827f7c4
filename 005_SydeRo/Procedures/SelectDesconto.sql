CREATE PROCEDURE [dbo].[SelectDesconto]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active discounts, by name.
    SELECT D.Id, D.Descricao AS Nome, D.Ativo
    FROM [dbo].[Desconto] D
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = 1
    ORDER BY D.Descricao
END
