CREATE PROCEDURE [dbo].[SelectGraficoAvaliacaoAlunoApp]
    @IdAluno INT
AS
BEGIN
    -- Every value the student's active performance evaluations measured for the active
    -- indicators, per indicator in the order they were made (Ordem from 1), the date as dd/mm/yyyy.
    SELECT IP.Nome AS Indicador, PI.Valor, ISNULL(IP.IdTipoQuestionario, 0) AS IdTipoQuestionario, ISNULL(IP.IdTipoIndicadorPerformance, 0) AS IdTipoIndicadorPerformance,
           CONVERT(VARCHAR(10), P.DataRealizacao, 103) AS DataRealizacao,
           CAST(ROW_NUMBER() OVER (PARTITION BY IP.Id ORDER BY P.DataRealizacao, P.Id) AS INT) AS Ordem
    FROM [dbo].[AvaliacaoPerformanceAlunoIndicador] PI
    INNER JOIN [dbo].[AvaliacaoPerformanceAluno] PA ON PA.Id = PI.IdAvaliacaoPerformanceAluno
    INNER JOIN [dbo].[AvaliacaoPerformance] P ON P.Id = PA.IdAvaliacaoPerformance
    INNER JOIN [dbo].[IndicadorPerformance] IP ON IP.Id = PI.IdIndicadorPerformance
    WHERE PA.IdAluno = @IdAluno
      AND PI.Ativo = 1 AND PA.Ativo = 1 AND P.Ativo = 1 AND IP.Ativo = 1
    ORDER BY IP.Nome, IP.Id, P.DataRealizacao, P.Id
END
