CREATE PROCEDURE [dbo].[SelectQuestionarioHierarquiaPorFormulario]
    @IdUsuario INT,
    @IdFormulario INT
AS
BEGIN
    -- The active question hierarchy of the form: which question (IdQuestionario) a criterion of a
    -- main question of the form opens; @IdUsuario is the user asking.
    SELECT H.Id, H.IdQuestionarioPrincipal, H.IdTipoCriterio, H.IdQuestionario, H.IdCriterio, H.Ativo, H.DataInclusao, H.DataAtualizacao
    FROM [dbo].[QuestionarioHierarquia] H
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = H.IdQuestionarioPrincipal
    WHERE Q.IdFormulario = @IdFormulario
      AND H.Ativo = 1
    ORDER BY H.IdQuestionarioPrincipal, H.Id
END
