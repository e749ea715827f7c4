CREATE PROCEDURE [dbo].[SelectProdutoSportsPorIdCliente]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active products that the schools listed in @IdCliente (ids joined by commas;
    -- NULL or empty: any) sell: their own and those of no school, by name.
    SELECT P.Id, P.Ativo, P.DataInclusao, P.DataAtualizacao, P.Nome, P.Valor, P.EstoqueMinimo, P.EstoqueMaximo,
           P.MesesDuracaoPlano, P.Plano, P.Imagem, P.IdCategoriaProdutoSports, CP.Nome AS CategoriaProdutoSports,
           P.IdEmpresa, P.IdCliente, C.Nome AS Cliente, P.ProdutoFisico, P.Taxa
    FROM [dbo].[ProdutoSports] P
    INNER JOIN [dbo].[CategoriaProdutoSports] CP ON CP.Id = P.IdCategoriaProdutoSports
    LEFT JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND (ISNULL(@IdCliente, '') = '' OR P.IdCliente IS NULL
           OR CHARINDEX(',' + CAST(P.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY P.Nome
END
