CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoCheckListRenrofen]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The analytic check-list report (SelectRelatorioAnaliticoCheckList): each question answered in the
    -- company's check-list evaluations of the period, narrowed by the regional, branch, role and
    -- executor lists.
    EXEC [dbo].[SelectRelatorioAnaliticoCheckList] @IdEmpresa, @IdUsuarioLogado, @IdRegional, @IdFilial, @IdCargo, @IdUsuario, @DataInicio, @DataTermino
END
