CREATE PROCEDURE [dbo].[SelectQuestionarioCriterio]
    @IdUsuario INT
AS
BEGIN
    -- The active criteria of the questionnaires of the forms linked to the user's current roles,
    -- with the criterion's name.
    SELECT QC.Id, QC.Ativo, QC.IdQuestionario, QC.IdCriterio, C.Nome AS Criterio, QC.Pontuacao, QC.Correta,
           QC.IdTipoCriterio, QC.Descricao
    FROM [dbo].[QuestionarioCriterio] QC
    INNER JOIN [dbo].[Criterio] C ON C.Id = QC.IdCriterio
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = QC.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    WHERE QC.Ativo = 1
      AND Q.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY QC.IdQuestionario, QC.Id
END
