CREATE PROCEDURE [dbo].[SelectPedidoIntegracaoCyvilia]
    @IdPedido INT
AS
BEGIN
    -- The Cyvilia company's (66) orders waiting to be sent (integration Pendente), or only
    -- @IdPedido (0: all), one row per active item with the header repeated, in Cyvilia's codes:
    -- client, salesperson, payment condition, product and price table. industria: the client came
    -- from Cyvilia's industry system. A code that is not Cyvilia's number (up to 9 digits) comes as
    -- NULL, so one such order doesn't stop the others.
    SELECT P.Id AS IdPedidoLanrirel, P.Id AS idPedido,
           CASE WHEN TRANSLATE(C.Codigo, '0123456789', '0000000000') = REPLICATE('0', LEN(C.Codigo)) AND LEN(C.Codigo) BETWEEN 1 AND 9 THEN CAST(C.Codigo AS INT) END AS idCliente,
           CASE WHEN TRANSLATE(U.Codigo, '0123456789', '0000000000') = REPLICATE('0', LEN(U.Codigo)) AND LEN(U.Codigo) BETWEEN 1 AND 9 THEN CAST(U.Codigo AS INT) END AS idVendedor,
           CASE WHEN TRANSLATE(CP.Codigo, '0123456789', '0000000000') = REPLICATE('0', LEN(CP.Codigo)) AND LEN(CP.Codigo) BETWEEN 1 AND 9 THEN CAST(CP.Codigo AS INT) END AS idCondPag,
           P.[IdEmpresa] AS idEmpresa, P.DataInclusao AS data, P.Observacao AS obs,
           (SELECT SUM(T.ValorComDesconto * T.[Quantidade]) FROM [dbo].[PedidoItem] T WHERE T.[IdPedido] = P.Id AND T.Ativo = 1) AS vrTotal,
           CASE WHEN TRANSLATE(PR.Codigo, '0123456789', '0000000000') = REPLICATE('0', LEN(PR.Codigo)) AND LEN(PR.Codigo) BETWEEN 1 AND 9 THEN CAST(PR.Codigo AS INT) END AS idProduto,
           I.[Quantidade] AS quantidade, I.ValorComDesconto AS uniLiquido,
           ISNULL(CASE WHEN TRANSLATE(PP.CodigoTabelaPreco, '0123456789', '0000000000') = REPLICATE('0', LEN(PP.CodigoTabelaPreco)) AND LEN(PP.CodigoTabelaPreco) BETWEEN 1 AND 9 THEN CAST(PP.CodigoTabelaPreco AS INT) END, 2) AS idTabela,
           ISNULL(CASE WHEN TRANSLATE(PP.CodigoTabelaPreco, '0123456789', '0000000000') = REPLICATE('0', LEN(PP.CodigoTabelaPreco)) AND LEN(PP.CodigoTabelaPreco) BETWEEN 1 AND 9 THEN CAST(PP.CodigoTabelaPreco AS INT) END, 2) AS idTabPreco,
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
