CREATE PROCEDURE [dbo].[SelectRelatorioChamadaExportar]
    @IdEmpresa INT,
    @IdEscola VARCHAR(MAX) = NULL,
    @IdFuncionario VARCHAR(MAX) = NULL,
    @IdTurma VARCHAR(MAX) = NULL,
    @IdQuadra VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The roll-call report of SelectRelatorioChamada, with the same filters, for the Excel export.
    EXEC [dbo].[SelectRelatorioChamada] @IdEmpresa = @IdEmpresa, @IdEscola = @IdEscola,
        @IdFuncionario = @IdFuncionario, @IdTurma = @IdTurma, @IdQuadra = @IdQuadra,
        @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
