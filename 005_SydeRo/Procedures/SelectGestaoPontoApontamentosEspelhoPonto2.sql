CREATE PROCEDURE [dbo].[SelectGestaoPontoApontamentosEspelhoPonto2]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The time-sheet mirror of SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2 (its Abono
    -- columns left to the readers that want them).
    EXEC [dbo].[SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2] @IdEmpresa = @IdEmpresa, @IdUsuarioLogado = @IdUsuarioLogado, @IdUsuarios = @IdUsuarios, @IdAprovador = @IdAprovador,
        @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
