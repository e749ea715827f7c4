CREATE PROCEDURE [dbo].[SelectEtapaModuloCursoGabaritoSportsApp]
    @IdEtapaModuloCurso INT,
    @IdAluno INT
AS
BEGIN
    -- The student's answers in the latest progress on the step, by question order: the option
    -- chosen, the right option and whether the answer was right.
    SELECT PQ.Id, PQ.Ativo, PQ.IdQuestionario, Q.Nome AS Questionario, C.Nome AS Criterio, PQ.IdCriterio,
           CC.IdCriterio AS IdCriterioCorreto, CC.Criterio AS CriterioCorreto, PQ.Correta
    FROM [dbo].[ProgressoEtapaModuloCursoQuestionario] PQ
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = PQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] C ON C.Id = PQ.IdCriterio
    OUTER APPLY (SELECT TOP 1 QC.IdCriterio, CR.Nome AS Criterio FROM [dbo].[QuestionarioCriterio] QC
                 INNER JOIN [dbo].[Criterio] CR ON CR.Id = QC.IdCriterio
                 WHERE QC.IdQuestionario = Q.Id AND QC.Correta = 1 AND QC.Ativo = 1 ORDER BY QC.Id) CC
    WHERE PQ.Ativo = 1
      AND PQ.IdProgressoEtapaModuloCurso = (SELECT TOP 1 P.Id FROM [dbo].[ProgressoEtapaModuloCurso] P
                                            WHERE P.IdEtapaModuloCurso = @IdEtapaModuloCurso AND P.IdAluno = @IdAluno AND P.Ativo = 1
                                            ORDER BY P.Id DESC)
    ORDER BY Q.Ordem, Q.Id
END
