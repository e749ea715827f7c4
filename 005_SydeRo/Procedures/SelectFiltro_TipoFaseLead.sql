CREATE PROCEDURE [dbo].[SelectFiltro_TipoFaseLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Lead phase filter options: the active lead phases (they belong to no company), as SelectTipoFaseLead lists them.
    EXEC [dbo].[SelectTipoFaseLead] @IdEmpresa
END
