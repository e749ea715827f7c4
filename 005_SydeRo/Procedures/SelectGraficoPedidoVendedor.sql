CREATE PROCEDURE [dbo].[SelectGraficoPedidoVendedor]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdFamilia VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per seller (Labels, by name): the number of the company's orders placed in the period (Datas).
    -- The lists (ids joined by commas, NULL for all) narrow the orders by store, the family and id of
    -- the items' products, and the seller.
    SELECT U.Nome AS Labels, CAST(COUNT(DISTINCT P.Id) AS DECIMAL(18, 2)) AS Datas
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(P.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdFamilia IS NULL OR ',' + @IdFamilia + ',' LIKE '%,' + CAST(PR.IdFamilia AS VARCHAR(10)) + ',%')
      AND (@IdProduto IS NULL OR ',' + @IdProduto + ',' LIKE '%,' + CAST(PR.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(P.IdUsuario AS VARCHAR(10)) + ',%')
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
