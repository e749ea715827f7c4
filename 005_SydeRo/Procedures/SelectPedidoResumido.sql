CREATE PROCEDURE [dbo].[SelectPedidoResumido]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The user's orders placed in the period, one row each: client, status, items and total.
    SELECT P.Id AS IdPedido, P.NumeroPedido, P.DataInclusao AS Data, C.Codigo AS CodigoCliente, C.Nome AS Cliente, ST.Nome AS Status,
           COUNT(I.Id) AS Itens, ISNULL(SUM(I.Valor * I.Quantidade), 0) AS Total
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = P.IdTipoStatusPedido
    LEFT JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    WHERE P.IdEmpresa = @IdEmpresa AND P.IdUsuario = @IdUsuario AND P.Ativo = 1
      AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    GROUP BY P.Id, P.NumeroPedido, P.DataInclusao, C.Codigo, C.Nome, ST.Nome
    ORDER BY P.DataInclusao, P.Id
END
