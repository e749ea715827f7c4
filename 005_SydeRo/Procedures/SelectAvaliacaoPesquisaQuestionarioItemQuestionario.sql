CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaQuestionarioItemQuestionario]
    @IdAvaliacao INT,
    @IdCargo VARCHAR(MAX) = NULL
AS
BEGIN
    -- The item answers (items that are not products) given in one evaluation, when its executor's role
    -- is in the list (an empty list: any).
    SELECT QI.Id, QU.Nome AS Questionario, IT.Nome AS Item, CR.Nome AS Criterio, QI.Resposta
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] QI
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = QI.IdAvaliacaoClienteQuestionario AND Q.Ativo = 1
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Item] IT ON IT.Id = QI.IdItem
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = QI.IdCriterio
    WHERE Q.IdAvaliacao = @IdAvaliacao AND QI.Ativo = 1
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
    ORDER BY QU.Ordem, IT.Nome, QI.Id
END
