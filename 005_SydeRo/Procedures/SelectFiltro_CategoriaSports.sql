CREATE PROCEDURE [dbo].[SelectFiltro_CategoriaSports]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Sports category filter options: the company's active sports product categories by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[CategoriaProdutoSports] C
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
    ORDER BY C.Nome
END
