CREATE PROCEDURE [dbo].[SelectSubCategoriaMarca]
    @IdEmpresa INT
AS
BEGIN
    -- Each pair of active subcategory and active brand that one of the company's active products
    -- joins, by subcategory and brand name.
    SELECT DISTINCT S.Id AS IdSubCategoria, S.Nome AS SubCategoria, M.Id AS IdMarca, M.Nome AS Marca
    FROM [dbo].[Produto] P
    INNER JOIN [dbo].[SubCategoria] S ON S.Id = P.IdSubCategoria
    INNER JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND S.Ativo = 1
      AND M.Ativo = 1
    ORDER BY S.Nome, M.Nome
END
