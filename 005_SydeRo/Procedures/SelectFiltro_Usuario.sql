CREATE PROCEDURE [dbo].[SelectFiltro_Usuario]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- User filter options: the active users of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT U.Id, U.Nome
    FROM [dbo].[Usuario] U
    WHERE U.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND U.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(U.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY U.Nome
END
