CREATE PROCEDURE [dbo].[SelectPedidoPorIdRetorno]
    @Id INT,
    @IdUsuario INT = NULL
AS
BEGIN
    -- One order (@Id; NULL: the active orders the user @IdUsuario placed or has an active
    -- approval of, newest first) as the app shows it: one row per active item and active
    -- approval, with the client, payment condition (form, type, billing, family), statuses, item
    -- values and the order's totals.
    SELECT P.Id AS IdPedido, P.IdEmpresa, P.NumeroPedido, P.IdCliente, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           CP.IdFaturamento, CAST(FT.QuantidadeVezes AS VARCHAR(10)) + 'x' AS Faturamento, CP.IdFormaPagamento, FP.Descricao AS FormaPagamento,
           P.DataInclusao AS DataPedido, CP.IdTipoPagamento, TP.Nome AS TipoPagamento, P.IdTipoStatusPedido, SP.Nome AS TipoStatusPedido,
           P.IdTipoStatusIntegracao, SI.Nome AS TipoStatusIntegracao, P.Bonificacao,
           I.Id AS IdPedidoItem, PR.Codigo AS CodigoProduto, I.IdProduto, PR.Nome AS Produto, I.Valor AS ValorPedidoItem,
           I.ValorComDesconto AS ValorPedidoItemComDesconto, I.ValorComAcrescimo AS ValorPedidoItemComAcrescimo,
           I.Quantidade AS QuantidadeProduto, I.QuantidadeBonificacao, I.Valor * I.Quantidade AS ValorPedidoItemTotal,
           I.ValorComDesconto * I.Quantidade AS ValorPedidoItemTotalComDesconto, (I.Valor - I.ValorComDesconto) * I.Quantidade AS TotalDescontoPedidoItem,
           I.Valor - I.ValorComDesconto AS DescontoPedidoItem, CAST(CASE WHEN I.ValorComDesconto < I.Valor THEN 1 ELSE 0 END AS BIT) AS FlagDesconto,
           T.ValorTotalPedido, T.ValorTotalComDescontoPedido, T.ValorTotalPedido - T.ValorTotalComDescontoPedido AS TotalDescontoPedido,
           1 AS StatusEnvio, P.Observacao AS ObservacaoPedido, P.IdUsuario,
           PA.Id AS IdPedidoAprovacao, PA.IdUsuario AS IdUsuarioAprovador, UA.Nome AS Aprovador, PA.IdTipoStatusPedido AS IdTipoStatusPedidoAprovacao,
           SA.Nome AS TipoStatusPedidoAprovacao, PA.Justificativa,
           DATEDIFF(DAY, P.DataInclusao, GETDATE()) AS DiasGerado, P.IdCondicaoPagamento, P.GUID, I.GUID AS GUIDItem,
           CP.IdFamilia, FM.Nome AS Familia
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    LEFT JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = P.IdCondicaoPagamento
    LEFT JOIN [dbo].[FormaPagamento] FP ON FP.Id = CP.IdFormaPagamento
    LEFT JOIN [dbo].[Faturamento] FT ON FT.Id = CP.IdFaturamento
    LEFT JOIN [dbo].[Familia] FM ON FM.Id = CP.IdFamilia
    LEFT JOIN [dbo].[Valor] TP ON TP.Id = CP.IdTipoPagamento
    LEFT JOIN [dbo].[Valor] SP ON SP.Id = P.IdTipoStatusPedido
    LEFT JOIN [dbo].[Valor] SI ON SI.Id = P.IdTipoStatusIntegracao
    LEFT JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    LEFT JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    LEFT JOIN [dbo].[PedidoAprovacao] PA ON PA.IdPedido = P.Id AND PA.Ativo = 1
    LEFT JOIN [dbo].[Usuario] UA ON UA.Id = PA.IdUsuario
    LEFT JOIN [dbo].[Valor] SA ON SA.Id = PA.IdTipoStatusPedido
    OUTER APPLY (SELECT ISNULL(SUM(X.Valor * X.Quantidade), 0) AS ValorTotalPedido, ISNULL(SUM(X.ValorComDesconto * X.Quantidade), 0) AS ValorTotalComDescontoPedido
                 FROM [dbo].[PedidoItem] X WHERE X.IdPedido = P.Id AND X.Ativo = 1) T
    WHERE (P.Id = @Id
           OR (@Id IS NULL AND P.Ativo = 1
               AND (P.IdUsuario = @IdUsuario
                    OR EXISTS (SELECT 1 FROM [dbo].[PedidoAprovacao] X WHERE X.IdPedido = P.Id AND X.IdUsuario = @IdUsuario AND X.Ativo = 1))))
    ORDER BY P.DataInclusao DESC, P.Id DESC, I.Id, PA.Id
END
