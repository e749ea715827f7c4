CREATE PROCEDURE [dbo].[SelectGraficoMetaRealizadoPedido]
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
    -- Per seller with a sales goal for the period (Labels, by name; the goals without a goal type, in
    -- reais: ValorMetaDecimal): the goal (Previsto, also as Datas), the value in reais of the
    -- company's orders placed in the period (Realizado, also as DataSecundaria) and their share
    -- (Porcentagem, %). The lists (ids joined by commas, NULL for all) narrow the orders by store, the
    -- family and id of the items' products, and the seller.
    SELECT U.Nome AS Labels, CAST(M.Meta AS VARCHAR(20)) AS Previsto, CAST(ISNULL(V.Total, 0) AS VARCHAR(20)) AS Realizado,
           CAST(M.Meta AS DECIMAL(18, 2)) AS Datas, CAST(ISNULL(V.Total, 0) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(ISNULL(100.0 * V.Total / NULLIF(M.Meta, 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT MT.IdUsuario, CAST(SUM(MT.ValorMetaDecimal) AS DECIMAL(18, 2)) AS Meta
          FROM [dbo].[Meta] MT
          WHERE MT.IdEmpresa = @IdEmpresa
            AND MT.Ativo = 1
            AND MT.IdTipoMeta IS NULL
            AND CAST(MT.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(MT.IdUsuario AS VARCHAR(10)) + ',%')
          GROUP BY MT.IdUsuario) M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    OUTER APPLY (SELECT CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS Total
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
                   AND P.IdUsuario = M.IdUsuario) V
    ORDER BY U.Nome, U.Id
END
