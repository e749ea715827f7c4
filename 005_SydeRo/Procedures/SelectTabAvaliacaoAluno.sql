CREATE PROCEDURE [dbo].[SelectTabAvaliacaoAluno]
    @IdAluno INT
AS
BEGIN
    -- The performance evaluation tabs the app shows for the student: those of the student's company.
    EXEC [dbo].[SelectTabsPerformanceAluno] @IdAluno = @IdAluno
END
