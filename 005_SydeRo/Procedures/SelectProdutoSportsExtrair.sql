CREATE PROCEDURE [dbo].[SelectProdutoSportsExtrair]
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = '',
    @Ativo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCategoriaProdutoSports VARCHAR(MAX) = NULL
AS
BEGIN
    -- The product list of SelectProdutoSports, with the same filters, for the Excel export.
    SELECT P.Id, P.Nome, CP.Nome AS Categoria, C.Nome AS Escola, P.Valor, P.EstoqueMinimo,
           P.EstoqueMaximo, P.MesesDuracaoPlano,
           CASE WHEN P.Plano = 1 THEN 'Sim' ELSE N'Não' END AS Plano,
           CASE WHEN P.ProdutoFisico = 1 THEN 'Sim' ELSE N'Não' END AS ProdutoFisico,
           CASE WHEN P.Taxa = 1 THEN 'Sim' ELSE N'Não' END AS Taxa,
           CASE WHEN P.Ativo = 1 THEN 'Sim' ELSE N'Não' END AS Ativo
    FROM [dbo].[ProdutoSports] P
    INNER JOIN [dbo].[CategoriaProdutoSports] CP ON CP.Id = P.IdCategoriaProdutoSports
    LEFT JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
      AND (ISNULL(@Ativo, '') = '' OR CHARINDEX(',' + CAST(P.Ativo AS VARCHAR(1)) + ',', ',' + @Ativo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(P.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdCategoriaProdutoSports, '') = '' OR CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaProdutoSports + ',') > 0)
    ORDER BY P.Ativo DESC, P.Nome
END
