CREATE PROCEDURE [dbo].[SelectGestaoPontoApontamentosExtracao]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The export of the time sheet's punches: the day rows of SelectGestaoPonto.
    EXEC [dbo].[SelectGestaoPonto] @IdEmpresa = @IdEmpresa, @IdUsuarioLogado = @IdUsuarioLogado, @IdUsuarios = @IdUsuarios, @IdAprovador = @IdAprovador,
        @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
