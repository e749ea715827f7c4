CREATE PROCEDURE [dbo].[SelectQuestionarioPorFormulario]
    @IdUsuario INT,
    @IdFormulario INT
AS
BEGIN
    -- The form's active questions with their step, one row an active criterion (a question
    -- without criteria: one row with none), in the questions' order; @IdUsuario is the user asking.
    SELECT Q.Id, Q.Id AS IdQuestionario, Q.Nome, Q.Descricao, Q.IdFormulario, Q.IdTipoQuestionario, Q.IdTipoInternoConcorrente,
           Q.IdTipoAvaliacaoQuestionario, Q.Ordem, Q.IdPasso, P.Nome AS Passo, Q.Obrigatorio, Q.IdTipoIndicador,
           QC.IdCriterio, C.Nome AS Criterio, QC.IdTipoCriterio
    FROM [dbo].[Questionario] Q
    LEFT JOIN [dbo].[Passo] P ON P.Id = Q.IdPasso
    LEFT JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = Q.Id AND QC.Ativo = 1
    LEFT JOIN [dbo].[Criterio] C ON C.Id = QC.IdCriterio
    WHERE Q.IdFormulario = @IdFormulario
      AND Q.Ativo = 1
    ORDER BY Q.Ordem, Q.Id, QC.Id
END
