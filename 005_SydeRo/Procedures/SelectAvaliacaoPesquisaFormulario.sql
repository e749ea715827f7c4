CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaFormulario]
    @IdAvaliacao INT
AS
BEGIN
    -- The forms answered in one evaluation, with their type and number of answers.
    SELECT F.Id AS IdFormulario, F.Nome AS Formulario, TF.Nome AS TipoFormulario, COUNT(Q.Id) AS Respostas
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Valor] TF ON TF.Id = F.IdTipoFormulario
    WHERE Q.IdAvaliacao = @IdAvaliacao AND Q.Ativo = 1
    GROUP BY F.Id, F.Nome, TF.Nome
    ORDER BY F.Nome
END
