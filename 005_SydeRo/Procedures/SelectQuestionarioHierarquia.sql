CREATE PROCEDURE [dbo].[SelectQuestionarioHierarquia]
    @IdUsuario INT
AS
BEGIN
    -- The active hierarchy links whose main questionnaire belongs to an active form linked to
    -- the user's current roles.
    SELECT QH.Id, QH.Ativo, QH.IdQuestionarioPrincipal, QH.IdTipoCriterio, QH.IdQuestionario, QH.IdCriterio
    FROM [dbo].[QuestionarioHierarquia] QH
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = QH.IdQuestionarioPrincipal
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    WHERE QH.Ativo = 1
      AND Q.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY QH.IdQuestionarioPrincipal, QH.Id
END
