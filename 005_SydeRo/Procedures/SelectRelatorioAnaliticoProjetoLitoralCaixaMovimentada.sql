CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoProjetoLitoralCaixaMovimentada]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL
AS
BEGIN
    -- The boxes moved: the quantities counted in the company's evaluations of the period
    -- (SelectRelatorioAnaliticoContagemCestos), narrowed by the regional, branch and role lists.
    EXEC [dbo].[SelectRelatorioAnaliticoContagemCestos] @IdCargo = @IdCargo, @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuarioLogado,
         @IdRegional = @IdRegional, @IdFilial = @IdFilial, @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
