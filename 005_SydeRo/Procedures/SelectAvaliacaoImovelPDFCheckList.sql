CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelPDFCheckList]
    @IdAvaliacaoImovel INT
AS
BEGIN
    -- The evaluation's active answers in questionnaire order: the questionnaire and the answer
    -- (the text, else the criterion's name).
    SELECT Q.Nome AS Questionario, ISNULL(AQ.Resposta, ISNULL(C.Nome, '')) AS Resposta
    FROM [dbo].[AvaliacaoImovelClienteQuestionario] AQ
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = AQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] C ON C.Id = AQ.IdCriterio
    WHERE AQ.IdAvaliacaoImovel = @IdAvaliacaoImovel
      AND AQ.Ativo = 1
    ORDER BY Q.Ordem, AQ.Id
END
