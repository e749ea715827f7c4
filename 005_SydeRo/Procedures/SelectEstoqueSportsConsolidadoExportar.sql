CREATE PROCEDURE [dbo].[SelectEstoqueSportsConsolidadoExportar]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdProdutoSports VARCHAR(MAX) = NULL,
    @IdCategoriaSports VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The active stock movements behind SelectEstoqueSportsConsolidado, with the same filters, for
    -- the Excel export, by product and date.
    SELECT CONVERT(VARCHAR(10), E.DataInclusao, 103) AS Data, CP.Nome AS Categoria, P.Nome AS Produto,
           T.Nome AS Movimentacao, E.Quantidade, C.Nome AS Escola, U.Nome AS Usuario, E.IdVendaSports AS Venda
    FROM [dbo].[EstoqueSports] E
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = E.IdProdutoSports
    INNER JOIN [dbo].[CategoriaProdutoSports] CP ON CP.Id = P.IdCategoriaProdutoSports
    LEFT JOIN [dbo].[Valor] T ON T.Id = E.IdTipoFluxoItemEstoque
    LEFT JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    WHERE E.IdEmpresa = @IdEmpresa AND E.Ativo = 1 AND E.DataInclusao < DATEADD(DAY, 1, @Data)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(E.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdProdutoSports, '') = '' OR CHARINDEX(',' + CAST(E.IdProdutoSports AS VARCHAR(20)) + ',', ',' + @IdProdutoSports + ',') > 0)
      AND (ISNULL(@IdCategoriaSports, '') = '' OR CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaSports + ',') > 0)
    ORDER BY P.Nome, E.DataInclusao, E.Id
END
