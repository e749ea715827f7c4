CREATE PROCEDURE [dbo].[SelectPedidoIntegracaoCyvilia]
    @IdPedido INT
AS
BEGIN
    -- The Cyvilia company's (66) orders waiting to be sent (integration Pendente), or only
    -- @IdPedido (0: all), one row per active item with the header repeated, in Cyvilia's codes:
    -- client, salesperson, payment condition, product and price table. industria: the client came
    -- from Cyvilia's industry system. A code that is not Cyvilia's number comes as NULL (TRY_CAST),
    -- so one such order doesn't stop the others.
    SELECT P.Id AS IdPedidoLanrirel, P.Id AS idPedido,
           TRY_CAST(NULLIF(C.Codigo, '') AS INT) AS idCliente, TRY_CAST(NULLIF(U.Codigo, '') AS INT) AS idVendedor,
           TRY_CAST(NULLIF(CP.Codigo, '') AS INT) AS idCondPag, P.[IdEmpresa] AS idEmpresa,
           P.DataInclusao AS data, P.Observacao AS obs,
           (SELECT SUM(T.ValorComDesconto * T.[Quantidade]) FROM [dbo].[PedidoItem] T WHERE T.[IdPedido] = P.Id AND T.Ativo = 1) AS vrTotal,
           TRY_CAST(NULLIF(PR.Codigo, '') AS INT) AS idProduto, I.[Quantidade] AS quantidade, I.ValorComDesconto AS uniLiquido,
           ISNULL(TRY_CAST(NULLIF(PP.CodigoTabelaPreco, '') AS INT), 2) AS idTabela,
           ISNULL(TRY_CAST(NULLIF(PP.CodigoTabelaPreco, '') AS INT), 2) AS idTabPreco,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[CargaClienteCyvilia] K WHERE K.CNPJ = C.CNPJ AND K.[Industria] = 1)
                     THEN 1 ELSE 0 END AS BIT) AS industria
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.[IdPedido] = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.[IdProduto]
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.[IdCliente]
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    INNER JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = P.IdCondicaoPagamento
    LEFT JOIN [dbo].[ProdutoPreco] PP ON PP.Id = I.IdProdutoPreco
    WHERE P.[IdEmpresa] = 66
      AND P.IdTipoStatusIntegracao = 5200
      AND (@IdPedido = 0 OR P.Id = @IdPedido)
    ORDER BY P.Id, I.Id
END
