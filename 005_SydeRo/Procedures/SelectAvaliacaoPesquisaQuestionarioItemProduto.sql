CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaQuestionarioItemProduto]
    @IdAvaliacao INT,
    @IdCargo VARCHAR(MAX) = NULL
AS
BEGIN
    -- The product items answered in one evaluation (price, presence, quantity, fronts, stock), when its
    -- executor's role is in the list (an empty list: any).
    SELECT QI.Id, QU.Nome AS Questionario, P.Codigo, P.Nome AS Produto, QI.ValorItem, QI.ProdutoPresente, QI.Quantidade, QI.FrenteProduto, QI.TotalFrente, QI.EstoqueFisico
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] QI
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = QI.IdAvaliacaoClienteQuestionario AND Q.Ativo = 1
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    WHERE Q.IdAvaliacao = @IdAvaliacao AND QI.Ativo = 1
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
    ORDER BY QU.Ordem, P.Nome, QI.Id
END
