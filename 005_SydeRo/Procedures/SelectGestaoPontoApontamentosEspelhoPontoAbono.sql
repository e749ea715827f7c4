CREATE PROCEDURE [dbo].[SelectGestaoPontoApontamentosEspelhoPontoAbono]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdAprovador VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The time-sheet mirror with its Abono columns, as a table: SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2.
    EXEC [dbo].[SelectGestaoPontoApontamentosEspelhoPontoAbonoPDF2] @IdEmpresa = @IdEmpresa, @IdUsuarioLogado = @IdUsuarioLogado, @IdUsuarios = @IdUsuarios, @IdAprovador = @IdAprovador,
        @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
