CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelRetornoDetalhado]
    @IdAvaliacaoImovel INT,
    @IdEmpresa INT
AS
BEGIN
    -- One row per step of the questionnaires answered in the company's property evaluation, in
    -- step order: the answers, the points of the criteria chosen and the adherence (the share of
    -- the step's active questionnaires of those forms that got an answer, in percent).
    SELECT P.Id AS IdPasso, P.Nome AS Passo, COUNT(AQ.Id) AS TotalRespondido,
           ISNULL(SUM(QC.Pontuacao), 0) AS NotaTotal,
           COUNT(DISTINCT AQ.IdQuestionario) * 100.0
             / (SELECT COUNT(Q2.Id) FROM [dbo].[Questionario] Q2
                WHERE Q2.IdPasso = P.Id AND Q2.Ativo = 1
                  AND Q2.IdFormulario IN (SELECT Q3.IdFormulario FROM [dbo].[AvaliacaoImovelClienteQuestionario] A3
                                          INNER JOIN [dbo].[Questionario] Q3 ON Q3.Id = A3.IdQuestionario
                                          WHERE A3.IdAvaliacaoImovel = @IdAvaliacaoImovel AND A3.Ativo = 1)) AS Aderencia
    FROM [dbo].[AvaliacaoImovelClienteQuestionario] AQ
    INNER JOIN [dbo].[AvaliacaoImovel] A ON A.Id = AQ.IdAvaliacaoImovel
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = AQ.IdQuestionario
    INNER JOIN [dbo].[Passo] P ON P.Id = Q.IdPasso
    LEFT JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = AQ.IdQuestionario AND QC.IdCriterio = AQ.IdCriterio AND QC.Ativo = 1
    WHERE AQ.IdAvaliacaoImovel = @IdAvaliacaoImovel
      AND A.IdEmpresa = @IdEmpresa
      AND AQ.Ativo = 1
    GROUP BY P.Id, P.Nome
    ORDER BY P.Id
END
