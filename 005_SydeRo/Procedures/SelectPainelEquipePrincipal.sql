CREATE PROCEDURE [dbo].[SelectPainelEquipePrincipal]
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
    -- The whole team panel of the day: every row of SelectPainelEquipePrincipalDemanda.
    EXEC [dbo].[SelectPainelEquipePrincipalDemanda] @IdUsuario, @IdEmpresa, @IdDiretoria, @IdRegional, @IdFilial, @IdUsuarioRel, @IdCargo, @Data, 1, 2147483647
END
