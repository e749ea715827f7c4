CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelRetornoDetalhadoQuestionario]
    @IdAvaliacaoImovel INT,
    @IdPasso INT,
    @IdEmpresa INT
AS
BEGIN
    -- The answers of the company's property evaluation to the questionnaires of the step, in
    -- questionnaire order: the questionnaire, the answer (the text, else the criterion's name),
    -- whether it is a text question (type 501) and how many answers the questionnaire got.
    SELECT Q.Id AS IdQuestionario, Q.Nome AS Questionario, ISNULL(AQ.Resposta, C.Nome) AS Resposta,
           CAST(CASE WHEN Q.IdTipoQuestionario = 501 THEN 1 ELSE 0 END AS BIT) AS Texto,
           (SELECT COUNT(A2.Id) FROM [dbo].[AvaliacaoImovelClienteQuestionario] A2
            WHERE A2.IdAvaliacaoImovel = AQ.IdAvaliacaoImovel AND A2.IdQuestionario = Q.Id AND A2.Ativo = 1) AS TotalRespondido
    FROM [dbo].[AvaliacaoImovelClienteQuestionario] AQ
    INNER JOIN [dbo].[AvaliacaoImovel] A ON A.Id = AQ.IdAvaliacaoImovel
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = AQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] C ON C.Id = AQ.IdCriterio
    WHERE AQ.IdAvaliacaoImovel = @IdAvaliacaoImovel
      AND Q.IdPasso = @IdPasso
      AND A.IdEmpresa = @IdEmpresa
      AND AQ.Ativo = 1
    ORDER BY Q.Ordem, AQ.Id
END
