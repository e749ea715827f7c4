CREATE PROCEDURE [dbo].[SelectPainelEquipeTotaisSelsara]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The day's totals per user of the team: the rows of the team panel (SelectPainelEquipePrincipal).
    EXEC [dbo].[SelectPainelEquipePrincipal] @IdUsuario, @IdEmpresa, @IdDiretoria, @IdRegional, @IdFilial, @IdUsuarioRel, @IdCargo, @Data
END
