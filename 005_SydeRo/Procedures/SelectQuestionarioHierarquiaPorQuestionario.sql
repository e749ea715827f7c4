CREATE PROCEDURE [dbo].[SelectQuestionarioHierarquiaPorQuestionario]
    @IdUsuario INT,
    @IdQuestionario INT
AS
BEGIN
    -- The active hierarchy links of the main question @IdQuestionario: the question each of its
    -- criteria opens; @IdUsuario is the user asking.
    SELECT H.Id, H.IdQuestionarioPrincipal, H.IdTipoCriterio, H.IdQuestionario, H.IdCriterio, H.Ativo, H.DataInclusao, H.DataAtualizacao
    FROM [dbo].[QuestionarioHierarquia] H
    WHERE H.IdQuestionarioPrincipal = @IdQuestionario
      AND H.Ativo = 1
    ORDER BY H.Id
END
