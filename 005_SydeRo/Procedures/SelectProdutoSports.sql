CREATE PROCEDURE [dbo].[SelectProdutoSports]
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = '',
    @Ativo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCategoriaProdutoSports VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's products whose name holds the search text, with their category and school.
    -- Each list filter holds ids joined by commas (NULL or empty: no filter). Active ones first,
    -- by name.
    SELECT P.Id, P.Ativo, P.DataInclusao, P.DataAtualizacao, P.Nome, P.Valor, P.EstoqueMinimo, P.EstoqueMaximo,
           P.MesesDuracaoPlano, P.Plano, P.Imagem, P.IdCategoriaProdutoSports, CP.Nome AS CategoriaProdutoSports,
           P.IdEmpresa, P.IdCliente, C.Nome AS Cliente, P.ProdutoFisico, P.Taxa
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
