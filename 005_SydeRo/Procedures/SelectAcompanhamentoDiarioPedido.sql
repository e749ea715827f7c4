CREATE PROCEDURE [dbo].[SelectAcompanhamentoDiarioPedido]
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
    -- The daily follow-up of sales per seller and product: the value (Real) and quantity of the
    -- items of the company's orders in the status @EnumTipoStatus placed in the period, against
    -- the sellers' morning goals (MetaMatinal: Valor, and Valorcx as the quantity) of the months
    -- the period touches; with the seller's directorate and regional, the product's family, and
    -- the days of the period and of its first month. The lists (ids joined by commas, NULL for
    -- all) narrow the sellers by regional, branch, role and id; @IdUsuario is the user asking.
    SELECT HD.IdDiretoria, HD.Diretoria, HR.IdRegional, HR.Regional, U.Id AS IdVendedor, U.Nome AS Vendedor,
           PR.IdFamilia, F.Nome AS Familia, PR.Id AS IdProduto, PR.Nome AS Produto,
           CAST(ISNULL(M.Meta, 0) AS DECIMAL(18, 2)) AS Meta, CAST(ISNULL(V.Valor, 0) AS DECIMAL(18, 2)) AS [Real],
           CAST(ISNULL(V.Quantidade, 0) AS INT) AS RealQuantidade, CAST(ISNULL(M.Quantidade, 0) AS INT) AS MetaQuantidade,
           DATEDIFF(DAY, @DataInicio, @DataTermino) + 1 AS DiasTrabalhados,
           DAY(DATEADD(DAY, -1, DATEADD(MONTH, 1, DATEADD(DAY, 1 - DAY(@DataInicio), CAST(@DataInicio AS DATE))))) AS DiasMes
    FROM (SELECT P.IdUsuario, I.IdProduto
          FROM [dbo].[Pedido] P
          INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
          WHERE P.IdEmpresa = @IdEmpresa
            AND P.Ativo = 1
            AND P.IdTipoStatusPedido = @EnumTipoStatus
            AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
          UNION
          SELECT MM.IdUsuario, MM.IdProduto FROM [dbo].[MetaMatinal] MM
          WHERE MM.Ativo = 1 AND MM.Ano * 100 + MM.Mes BETWEEN YEAR(@DataInicio) * 100 + MONTH(@DataInicio) AND YEAR(@DataTermino) * 100 + MONTH(@DataTermino)) K
    INNER JOIN [dbo].[Usuario] U ON U.Id = K.IdUsuario AND U.IdEmpresa = @IdEmpresa
    INNER JOIN [dbo].[Produto] PR ON PR.Id = K.IdProduto
    LEFT JOIN [dbo].[Familia] F ON F.Id = PR.IdFamilia
    OUTER APPLY (SELECT TOP 1 D.Id AS IdDiretoria, D.Nome AS Diretoria FROM [dbo].[UsuarioDiretoria] X
                 INNER JOIN [dbo].[Diretoria] D ON D.Id = X.IdDiretoria WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HD
    OUTER APPLY (SELECT TOP 1 R.Id AS IdRegional, R.Nome AS Regional FROM [dbo].[UsuarioRegional] X
                 INNER JOIN [dbo].[Regional] R ON R.Id = X.IdRegional WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HR
    OUTER APPLY (SELECT SUM(I.Valor * I.Quantidade) AS Valor, SUM(I.Quantidade) AS Quantidade
                 FROM [dbo].[Pedido] P
                 INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
                 WHERE P.IdEmpresa = @IdEmpresa
                   AND P.Ativo = 1
                   AND P.IdTipoStatusPedido = @EnumTipoStatus
                   AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                   AND P.IdUsuario = U.Id AND I.IdProduto = PR.Id) V
    OUTER APPLY (SELECT SUM(MM.Valor) AS Meta, SUM(MM.Valorcx) AS Quantidade FROM [dbo].[MetaMatinal] MM
                 WHERE MM.IdUsuario = U.Id AND MM.IdProduto = PR.Id AND MM.Ativo = 1
                   AND MM.Ano * 100 + MM.Mes BETWEEN YEAR(@DataInicio) * 100 + MONTH(@DataInicio) AND YEAR(@DataTermino) * 100 + MONTH(@DataTermino)) M
    WHERE (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                            AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                          AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
    ORDER BY U.Nome, U.Id, PR.Nome
END
