CREATE PROCEDURE [dbo].[SelectFiltro_Cargo]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Role filter options: the active roles of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[Cargo] C
    WHERE C.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND C.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(C.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY C.Nome
END
