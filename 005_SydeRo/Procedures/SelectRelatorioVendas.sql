CREATE PROCEDURE [dbo].[SelectRelatorioVendas]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @EnumTipoStatus INT
AS
BEGIN
    -- The sales report: one row an item of the company's orders in the status @EnumTipoStatus
    -- placed in the period, with the order, seller (and its directorate, regional and branch),
    -- client and product, by date and order. The lists (ids joined by commas, NULL for all) narrow
    -- the sellers by regional, branch, role and id; @IdUsuario is the user asking.
    SELECT P.Id AS IdPedido, P.NumeroPedido, CONVERT(VARCHAR(10), P.DataInclusao, 103) AS Data, HD.Diretoria, HR.Regional,
           (SELECT TOP 1 FI.Nome FROM [dbo].[UsuarioFilial] X INNER JOIN [dbo].[Filial] FI ON FI.Id = X.IdFilial
            WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) AS Filial,
           U.Codigo AS CodigoVendedor, U.Nome AS Vendedor, C.Codigo AS CodigoCliente, C.Nome AS Cliente, PR.Codigo AS CodigoProduto,
           PR.Nome AS Produto, I.Quantidade, CAST(I.Valor AS DECIMAL(18, 2)) AS Valor, CAST(I.Valor * I.Quantidade AS DECIMAL(18, 2)) AS Total
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    LEFT JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    OUTER APPLY (SELECT TOP 1 D.Id AS IdDiretoria, D.Nome AS Diretoria FROM [dbo].[UsuarioDiretoria] X
                 INNER JOIN [dbo].[Diretoria] D ON D.Id = X.IdDiretoria WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HD
    OUTER APPLY (SELECT TOP 1 R.Id AS IdRegional, R.Nome AS Regional FROM [dbo].[UsuarioRegional] X
                 INNER JOIN [dbo].[Regional] R ON R.Id = X.IdRegional WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HR
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND P.IdTipoStatusPedido = @EnumTipoStatus
      AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                            AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                          AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
    ORDER BY P.DataInclusao, P.Id, I.Id
END
