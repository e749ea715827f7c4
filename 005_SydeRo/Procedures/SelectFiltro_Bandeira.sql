CREATE PROCEDURE [dbo].[SelectFiltro_Bandeira]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Banner filter options: the active banners of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT B.Id, B.Nome
    FROM [dbo].[Bandeira] B
    WHERE B.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND B.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(B.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY B.Nome
END
