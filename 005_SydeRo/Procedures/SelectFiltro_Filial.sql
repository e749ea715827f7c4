CREATE PROCEDURE [dbo].[SelectFiltro_Filial]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Branch filter options: the active branches of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT F.Id, F.Nome
    FROM [dbo].[Filial] F
    WHERE F.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND F.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(F.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY F.Nome
END
