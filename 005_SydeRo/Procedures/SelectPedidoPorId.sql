CREATE PROCEDURE [dbo].[SelectPedidoPorId]
    @IdPedido INT
AS
BEGIN
    -- The order, one row per active item: the header (number, client, status names, payment
    -- terms, observation, the order's total) repeated on each, and the item's product, unit
    -- value, quantities and total.
    SELECT P.Id AS IdPedido, P.IdEmpresa, P.NumeroPedido, P.IdCliente, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           P.DataInclusao AS DataPedido, P.IdTipoStatusPedido, SP.Nome AS TipoStatusPedido, P.IdTipoStatusIntegracao,
           SI.Nome AS TipoStatusIntegracao, P.Bonificacao, P.Observacao AS ObservacaoPedido, P.IdUsuario,
           ISNULL(P.IdCondicaoPagamento, 0) AS IdCondicaoPagamento, P.GUID,
           I.Id AS IdPedidoItem, I.GUID AS GUIDItem, PR.Codigo AS CodigoProduto, I.IdProduto, PR.Nome AS Produto,
           I.Valor AS ValorPedidoItem, I.ValorComDesconto AS ValorPedidoItemComDesconto, I.ValorComAcrescimo AS ValorPedidoItemComAcrescimo,
           I.Quantidade AS QuantidadeProduto, I.QuantidadeBonificacao, I.Valor * I.Quantidade AS ValorPedidoItemTotal,
           I.ValorComDesconto * I.Quantidade AS ValorPedidoItemTotalComDesconto,
           (SELECT SUM(T.Valor * T.Quantidade) FROM [dbo].[PedidoItem] T WHERE T.IdPedido = P.Id AND T.Ativo = 1) AS ValorTotalPedido
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    LEFT JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    LEFT JOIN [dbo].[Valor] SP ON SP.Id = P.IdTipoStatusPedido
    LEFT JOIN [dbo].[Valor] SI ON SI.Id = P.IdTipoStatusIntegracao
    WHERE P.Id = @IdPedido
    ORDER BY I.Id
END
