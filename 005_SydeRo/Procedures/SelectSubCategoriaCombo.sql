CREATE PROCEDURE [dbo].[SelectSubCategoriaCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The active subcategories of the company's active categories, for a combo box.
    SELECT S.Id, S.Nome, S.Descricao, S.Codigo, S.Generica, S.IdCategoria
    FROM [dbo].[SubCategoria] S
    INNER JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND S.Ativo = 1
    ORDER BY S.Nome
END
