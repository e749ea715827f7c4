CREATE PROCEDURE [dbo].[SelectQuestionarioSports]
    @IdFormulario INT
AS
BEGIN
    -- The active questions of the form in their order, each with its active answer options
    -- (criterion, points, whether it is the right one).
    SELECT Q.Id AS IdQuestionario, Q.Nome AS Questionario, Q.Ordem, Q.Obrigatorio,
           QC.IdCriterio, C.Nome AS Criterio, QC.Pontuacao, QC.Correta
    FROM [dbo].[Questionario] Q
    INNER JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = Q.Id AND QC.Ativo = 1
    INNER JOIN [dbo].[Criterio] C ON C.Id = QC.IdCriterio
    WHERE Q.IdFormulario = @IdFormulario
      AND Q.Ativo = 1
    ORDER BY Q.Ordem, Q.Id, QC.Id
END
