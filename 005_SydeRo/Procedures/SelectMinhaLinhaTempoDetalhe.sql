CREATE PROCEDURE [dbo].[SelectMinhaLinhaTempoDetalhe]
    @IdAvaliacao INT
AS
BEGIN
    -- The evaluation's answers: each questionnaire's name with the answer, or the criterion's
    -- name when the answer has no text, in questionnaire order.
    SELECT ACQ.DataPreenchimento AS Data, Q.Nome, ISNULL(ACQ.Resposta, C.Nome) AS Descricao
    FROM [dbo].[AvaliacaoClienteQuestionario] ACQ
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] C ON C.Id = ACQ.IdCriterio
    WHERE ACQ.IdAvaliacao = @IdAvaliacao
      AND ACQ.Ativo = 1
    ORDER BY Q.Ordem, ACQ.Id
END
