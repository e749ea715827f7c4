CREATE PROCEDURE [dbo].[SelectQuestionarioItem]
    @IdUsuario INT
AS
BEGIN
    -- The active items of the questionnaires of the forms linked to the user's current roles:
    -- an item or a product, with its name.
    SELECT QI.Id, QI.Ativo, QI.IdQuestionario, QI.IdItem, QI.IdProduto, ISNULL(I.Nome, P.Nome) AS Item, QI.Pontuacao, QI.Ordem
    FROM [dbo].[QuestionarioItem] QI
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = QI.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    LEFT JOIN [dbo].[Item] I ON I.Id = QI.IdItem
    LEFT JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    WHERE QI.Ativo = 1
      AND Q.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY QI.IdQuestionario, QI.Ordem, QI.Id
END
