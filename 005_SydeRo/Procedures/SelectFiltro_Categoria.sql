CREATE PROCEDURE [dbo].[SelectFiltro_Categoria]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Category filter options: the company's active categories by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[Categoria] C
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
    ORDER BY C.Nome
END
