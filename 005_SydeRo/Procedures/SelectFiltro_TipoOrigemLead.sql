CREATE PROCEDURE [dbo].[SelectFiltro_TipoOrigemLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Lead origin filter options: the active lead origins (they belong to no company), as SelectTipoOrigemLead lists them.
    EXEC [dbo].[SelectTipoOrigemLead] @IdEmpresa
END
