CREATE PROCEDURE [dbo].[SelectFiltro_SubCategoria]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Subcategory filter options: the active subcategories of the company's active categories by name.
    SELECT S.Id, S.Nome
    FROM [dbo].[SubCategoria] S
    INNER JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
    WHERE C.IdEmpresa = @IdEmpresa AND S.Ativo = 1 AND C.Ativo = 1
    ORDER BY S.Nome
END
