CREATE PROCEDURE [dbo].[SelectEtapaModuloCursoGabaritoApp]
    @IdEtapaModuloCurso INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's answers in the latest progress on the step, by question order: the option
    -- chosen, the right option and whether the answer was right.
    SELECT PQ.Id, PQ.Ativo, PQ.IdQuestionario, PQ.IdCriterio, CC.IdCriterio AS IdCriterioCorreto, PQ.Correta
    FROM [dbo].[ProgressoEtapaModuloCursoQuestionario] PQ
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = PQ.IdQuestionario
    OUTER APPLY (SELECT TOP 1 QC.IdCriterio FROM [dbo].[QuestionarioCriterio] QC
                 WHERE QC.IdQuestionario = Q.Id AND QC.Correta = 1 AND QC.Ativo = 1 ORDER BY QC.Id) CC
    WHERE PQ.Ativo = 1
      AND PQ.IdProgressoEtapaModuloCurso = (SELECT TOP 1 P.Id FROM [dbo].[ProgressoEtapaModuloCurso] P
                                            WHERE P.IdEtapaModuloCurso = @IdEtapaModuloCurso AND P.IdUsuario = @IdUsuario AND P.Ativo = 1
                                            ORDER BY P.Id DESC)
    ORDER BY Q.Ordem, Q.Id
END
