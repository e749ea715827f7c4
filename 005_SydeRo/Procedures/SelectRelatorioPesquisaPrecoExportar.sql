CREATE PROCEDURE [dbo].[SelectRelatorioPesquisaPrecoExportar]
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
    -- The mode price report's export: every price collected in the period with its store and
    -- executor, as SelectPrecoAnaliticoSelsara gives them.
    EXEC [dbo].[SelectPrecoAnaliticoSelsara] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional,
         @IdFilial = @IdFilial, @IdPromotor = @IdPromotor, @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
