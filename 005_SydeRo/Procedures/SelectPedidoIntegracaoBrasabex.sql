CREATE PROCEDURE [dbo].[SelectPedidoIntegracaoBrasabex]
AS
BEGIN
    -- The Brasabex company's (5) orders waiting to be sent to the ERP (integration Pendente), one
    -- row per active item with the order's header repeated: branch, order number, client GUID,
    -- payment condition, representative and the item's product, price table, price, discount and
    -- quantity.
    SELECT F.Codigo AS FilCod, P.NumeroPedido AS PedGuid, C.GUID AS EntGuid, CP.Codigo AS CpgCod,
           P.DataInclusao AS PedDatEmi, P.DataInclusao AS PedDatEnt, P.Observacao AS PedObs,
           U.Codigo AS PedRepCod, U.Login AS PedUsrIns, PP.CodigoTabelaPreco AS TprCod,
           ROW_NUMBER() OVER (PARTITION BY P.Id ORDER BY I.Id) AS PedItm,
           PR.Codigo AS ProCod,
           ISNULL((I.Valor - I.ValorComDesconto) * 100 / NULLIF(I.Valor, 0), 0) AS PedItmDes,
           I.Valor - I.ValorComDesconto AS PedItmVlrDes,
           I.Valor AS PedProVlr, I.Quantidade AS PedQtdTot, PP.CodigoTabelaPreco AS PedIteTprCod
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    INNER JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = P.IdCondicaoPagamento
    LEFT JOIN [dbo].[Filial] F ON F.Id = P.IdFilial
    LEFT JOIN [dbo].[ProdutoPreco] PP ON PP.Id = I.IdProdutoPreco
    WHERE P.IdEmpresa = 5
      AND P.IdTipoStatusIntegracao = 5200
    ORDER BY P.Id, I.Id
END
