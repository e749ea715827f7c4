CREATE PROCEDURE [dbo].[SelectGraficoCoberturaPedido]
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
    -- Order coverage per seller (Labels, by name): the stores of the seller's portfolio (Previsto,
    -- also as Datas), those with the company's orders placed in the period by the seller (Realizado,
    -- also as DataSecundaria) and their share (Porcentagem, %). The lists (ids joined by commas, NULL
    -- for all) narrow the orders by store, the family and id of the items' products, and the seller.
    SELECT U.Nome AS Labels, CAST(COUNT(*) AS VARCHAR(20)) AS Previsto, CAST(SUM(X.Positivado) AS VARCHAR(20)) AS Realizado,
           CAST(COUNT(*) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(X.Positivado) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(100.0 * SUM(X.Positivado) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT UC.IdUsuario,
                 CASE WHEN EXISTS (SELECT 1
                                   FROM [dbo].[Pedido] P
                                   INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
                                   INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
                                   WHERE P.IdEmpresa = @IdEmpresa
                                     AND P.Ativo = 1
                                     AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                                     AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(P.IdCliente AS VARCHAR(10)) + ',%')
                                     AND (@IdFamilia IS NULL OR ',' + @IdFamilia + ',' LIKE '%,' + CAST(PR.IdFamilia AS VARCHAR(10)) + ',%')
                                     AND (@IdProduto IS NULL OR ',' + @IdProduto + ',' LIKE '%,' + CAST(PR.Id AS VARCHAR(10)) + ',%')
                                     AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(P.IdUsuario AS VARCHAR(10)) + ',%')
                                     AND P.IdUsuario = UC.IdUsuario AND P.IdCliente = UC.IdCliente) THEN 1 ELSE 0 END AS Positivado
          FROM [dbo].[UsuarioCliente] UC
          WHERE UC.Ativo = 1
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(UC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(UC.IdUsuario AS VARCHAR(10)) + ',%')) X
    INNER JOIN [dbo].[Usuario] U ON U.Id = X.IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
