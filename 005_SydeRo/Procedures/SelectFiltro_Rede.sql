CREATE PROCEDURE [dbo].[SelectFiltro_Rede]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Chain filter options: the active chains of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT R.Id, R.Nome
    FROM [dbo].[Rede] R
    WHERE R.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND R.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(R.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY R.Nome
END
