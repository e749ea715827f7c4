CREATE PROCEDURE [dbo].[SelectEstoqueProdutoSportsConsolidadoExportar]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdProdutoSports VARCHAR(MAX) = NULL,
    @IdCategoriaSports VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The stock balance per product of SelectEstoqueSportsConsolidado, with the same filters, for
    -- the Excel export.
    SELECT P.Id AS IdProdutoSports, CP.Nome AS CategoriaSports, P.Nome AS ProdutoSports,
           P.Imagem AS ImagemProdutoSports,
           SUM(CASE WHEN E.IdTipoFluxoItemEstoque = 5100 THEN E.Quantidade ELSE -E.Quantidade END) AS Quantidade
    FROM [dbo].[EstoqueSports] E
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = E.IdProdutoSports
    INNER JOIN [dbo].[CategoriaProdutoSports] CP ON CP.Id = P.IdCategoriaProdutoSports
    WHERE E.IdEmpresa = @IdEmpresa AND E.Ativo = 1 AND E.DataInclusao < DATEADD(DAY, 1, @Data)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(E.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdProdutoSports, '') = '' OR CHARINDEX(',' + CAST(E.IdProdutoSports AS VARCHAR(20)) + ',', ',' + @IdProdutoSports + ',') > 0)
      AND (ISNULL(@IdCategoriaSports, '') = '' OR CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaSports + ',') > 0)
    GROUP BY P.Id, CP.Nome, P.Nome, P.Imagem
    ORDER BY CP.Nome, P.Nome
END
