CREATE PROCEDURE [dbo].[SelectRelatorioPesquisaPreco]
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
    -- The mode price report: per product, the price most often collected in the period, as
    -- SelectRelatorioPesquisaPrecoSelsara gives it (any role).
    EXEC [dbo].[SelectRelatorioPesquisaPrecoSelsara] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional,
         @IdFilial = @IdFilial, @IdPromotor = @IdPromotor, @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
