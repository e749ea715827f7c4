CREATE PROCEDURE [dbo].[SelectFiltro_Regional]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Regional filter options: the active regionals of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT R.Id, R.Nome
    FROM [dbo].[Regional] R
    WHERE R.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND R.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(R.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY R.Nome
END
