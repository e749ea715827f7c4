CREATE PROCEDURE [dbo].[SelectCadastroQuestionario]
    @IdFormulario INT,
    @Status BIT
AS
BEGIN
    -- The form's questions that are active or inactive as @Status says, by step and order: one
    -- row per question and active criterion (one row with no criterion when it has none).
    SELECT Q.IdFormulario, Q.Id AS IdQuestionario, Q.Nome, Q.Descricao, Q.IdPasso, P.Nome AS Passo,
           V.Nome AS TipoQuestionario, Q.Ordem, Q.Obrigatorio, C.Nome AS Criterio, QC.IdCriterio
    FROM [dbo].[Questionario] Q
    INNER JOIN [dbo].[Passo] P ON P.Id = Q.IdPasso
    LEFT JOIN [dbo].[Valor] V ON V.Id = Q.IdTipoQuestionario
    LEFT JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = Q.Id AND QC.Ativo = 1
    LEFT JOIN [dbo].[Criterio] C ON C.Id = QC.IdCriterio
    WHERE Q.IdFormulario = @IdFormulario
      AND Q.Ativo = @Status
    ORDER BY Q.IdPasso, Q.Ordem, Q.Id, QC.Id
END
