CREATE PROCEDURE [dbo].[SelectRelatorioEstoqueWaferCampanhaNatal2024]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The campaign's stock report: the stock counted in the company's stock forms in the period
    -- (SelectRelatorioPesquisaAnaliticoEstoque), narrowed by the role, hierarchy and promoter lists.
    EXEC [dbo].[SelectRelatorioPesquisaAnaliticoEstoque] @IdCargo = @IdCargo, @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario,
         @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional, @IdFilial = @IdFilial, @IdPromotor = @IdPromotor,
         @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
