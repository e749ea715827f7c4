CREATE PROCEDURE [dbo].[SelectPerformanceAlunoApp]
    @IdAluno INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active student with the photo's address and the age in whole years (from the
    -- dd/mm/yyyy birth date), one row per pair of the latest value of each active performance
    -- indicator measured (from the latest evaluation that measured it) and active medical
    -- observation with its disease (the model keeps no student profiles).
    SELECT A.Id AS IdAluno, A.Nome, @CaminhoImagem + A.Foto AS Foto,
           DATEDIFF(YEAR, CONVERT(DATE, A.DataNascimento, 103), GETDATE())
           - CASE WHEN DATEADD(YEAR, DATEDIFF(YEAR, CONVERT(DATE, A.DataNascimento, 103), GETDATE()), CONVERT(DATE, A.DataNascimento, 103)) > GETDATE() THEN 1 ELSE 0 END AS Idade,
           I.IdIndicador, I.Indicador, I.Valor, I.IdTipoIndicadorPerformance, I.IdTipoQuestionario, I.Sulfixo, I.Descricao,
           O.Descricao AS ObservacaoMedica, D.Nome AS Doenca
    FROM [dbo].[Aluno] A
    LEFT JOIN (SELECT PA.IdAluno, IP.Id AS IdIndicador, IP.Nome AS Indicador, PI.Valor, IP.IdTipoIndicadorPerformance, IP.IdTipoQuestionario, IP.Sulfixo, IP.Descricao,
                      ROW_NUMBER() OVER (PARTITION BY IP.Id ORDER BY P.DataRealizacao DESC, P.Id DESC) AS Ordem
               FROM [dbo].[AvaliacaoPerformanceAlunoIndicador] PI
               INNER JOIN [dbo].[AvaliacaoPerformanceAluno] PA ON PA.Id = PI.IdAvaliacaoPerformanceAluno
               INNER JOIN [dbo].[AvaliacaoPerformance] P ON P.Id = PA.IdAvaliacaoPerformance
               INNER JOIN [dbo].[IndicadorPerformance] IP ON IP.Id = PI.IdIndicadorPerformance
               WHERE PA.IdAluno = @IdAluno AND PI.Ativo = 1 AND PA.Ativo = 1 AND P.Ativo = 1 AND IP.Ativo = 1) I ON I.IdAluno = A.Id AND I.Ordem = 1
    LEFT JOIN [dbo].[ObservacoesMedicas] O ON O.IdAluno = A.Id AND O.Ativo = 1
    LEFT JOIN [dbo].[Doenca] D ON D.Id = O.IdDoenca
    WHERE A.Id = @IdAluno
      AND A.Ativo = 1
    ORDER BY I.IdTipoIndicadorPerformance, I.Indicador, O.Id
END
