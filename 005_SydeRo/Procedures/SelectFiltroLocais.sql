CREATE PROCEDURE [dbo].[SelectFiltroLocais]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Location filter options: the places of the company's facilities schedules, the buildings that SelectFiltro_Predio lists.
    EXEC [dbo].[SelectFiltro_Predio] @IdEmpresa, @IdUsuario, 0
END
