CREATE PROCEDURE [dbo].[SelectPedidoAnalitico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The items of the user's orders placed in the period, one row each.
    SELECT P.Id AS IdPedido, P.NumeroPedido, P.DataInclusao AS Data, U.Nome AS Vendedor, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           ST.Nome AS Status, PR.Codigo, PR.Nome AS Produto, I.Quantidade, I.Valor, I.ValorComDesconto, I.Valor * I.Quantidade AS Total
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = P.IdTipoStatusPedido
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    WHERE P.IdEmpresa = @IdEmpresa AND P.IdUsuario = @IdUsuario AND P.Ativo = 1
      AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY P.DataInclusao, P.Id, I.Id
END
