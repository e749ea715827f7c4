CREATE PROCEDURE [dbo].[SelectFiltro_Diretoria]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Directorate filter options: the active directorates of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT D.Id, D.Nome
    FROM [dbo].[Diretoria] D
    WHERE D.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND D.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(D.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY D.Nome
END
