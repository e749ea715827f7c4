CREATE PROCEDURE [dbo].[SelectSugestaoPedido]
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- Per client (@IdCliente; 0: every client of the company) and product, the average quantity
    -- of the product in the client's active orders of the company (whole units), by client and product.
    SELECT P.IdCliente, I.IdProduto, SUM(I.Quantidade) / COUNT(*) AS Media
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND (@IdCliente = 0 OR P.IdCliente = @IdCliente)
    GROUP BY P.IdCliente, I.IdProduto
    ORDER BY P.IdCliente, I.IdProduto
END
