CREATE PROCEDURE [dbo].[SelectFiltro_Cliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Client filter options: the active clients of the company (or of the companies listed in @IdEmpresas) by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[Cliente] C
    WHERE C.Ativo = 1 AND (ISNULL(@IdEmpresas, '') = '' AND C.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(C.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
    ORDER BY C.Nome
END
