CREATE PROCEDURE [dbo].[SelectCategoriaSubCategoria]
    @IdEmpresa INT
AS
BEGIN
    -- The active subcategories of the company's active categories, by category and name, with
    -- the category's family.
    SELECT C.Id AS IdCategoria, C.Nome AS Categoria, C.IdFamilia, FA.Nome AS Familia,
           S.Id AS IdSubCategoria, S.Nome AS SubCategoria, S.Generica AS SubCategoriaGenerica
    FROM [dbo].[Categoria] C
    INNER JOIN [dbo].[SubCategoria] S ON S.IdCategoria = C.Id
    LEFT JOIN [dbo].[Familia] FA ON FA.Id = C.IdFamilia
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND S.Ativo = 1
    ORDER BY C.Nome, S.Nome
END
