CREATE PROCEDURE [dbo].[SelectRelatorioConsolidadoEfetividadeCheckIn]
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
    -- The check-in effectiveness per promoter: the scheduled visits against those done, as
    -- SelectSinteticoEfetividade counts them.
    EXEC [dbo].[SelectSinteticoEfetividade] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional,
         @IdFilial = @IdFilial, @IdPromotor = @IdPromotor, @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
