CREATE PROCEDURE [dbo].[SelectGraficoPerformanceAlunoApp]
    @IdAluno INT,
    @IdTipoIndicadorPerformance INT = NULL
AS
BEGIN
    -- The student's latest value of each active performance indicator (from the latest evaluation
    -- that measured it), with the indicator's type (its description, or name); only the indicators
    -- of @IdTipoIndicadorPerformance when it is given. By type, then indicator name.
    SELECT V.IdAluno, V.IdIndicador, V.Indicador, V.Valor, V.IdTipoIndicadorPerformance, V.Descricao, V.Cor
    FROM (SELECT PA.IdAluno, I.Id AS IdIndicador, I.Nome AS Indicador, PI.Valor, I.IdTipoIndicadorPerformance,
                 ISNULL(T.Descricao, T.Nome) AS Descricao, CAST(NULL AS VARCHAR(20)) AS Cor,
                 ROW_NUMBER() OVER (PARTITION BY I.Id ORDER BY P.DataRealizacao DESC, P.Id DESC) AS Ordem
          FROM [dbo].[AvaliacaoPerformanceAlunoIndicador] PI
          INNER JOIN [dbo].[AvaliacaoPerformanceAluno] PA ON PA.Id = PI.IdAvaliacaoPerformanceAluno
          INNER JOIN [dbo].[AvaliacaoPerformance] P ON P.Id = PA.IdAvaliacaoPerformance
          INNER JOIN [dbo].[IndicadorPerformance] I ON I.Id = PI.IdIndicadorPerformance
          LEFT JOIN [dbo].[Valor] T ON T.Id = I.IdTipoIndicadorPerformance
          WHERE PA.IdAluno = @IdAluno
            AND PI.Ativo = 1 AND PA.Ativo = 1 AND P.Ativo = 1 AND I.Ativo = 1
            AND (@IdTipoIndicadorPerformance IS NULL OR I.IdTipoIndicadorPerformance = @IdTipoIndicadorPerformance)) V
    WHERE V.Ordem = 1
    ORDER BY V.IdTipoIndicadorPerformance, V.Indicador
END
