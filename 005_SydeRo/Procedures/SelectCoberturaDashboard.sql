CREATE PROCEDURE [dbo].[SelectCoberturaDashboard]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The coverage of the sellers' client portfolios (UsuarioCliente, active) in the period: for
    -- each seller and client, the visits planned on the seller's agenda, the orders placed there
    -- (Visitas), whether the client bought (Positivacao), and over the portfolio (Carteira, 1 a
    -- client) the coverage in %; with the seller's directorate and regional. The lists (ids joined
    -- by commas, NULL for all) narrow the sellers by regional, branch, role and id; @IdUsuario is
    -- the user asking.
    SELECT X.IdDiretoria, X.Diretoria, X.IdRegional, X.Regional, X.IdVendedor, X.Vendedor, X.IdCliente, X.Cliente,
           CAST(X.Planejado AS DECIMAL(18, 2)) AS Planejado, CAST(X.Visitas AS DECIMAL(18, 2)) AS Visitas,
           CAST(CASE WHEN X.Visitas > 0 THEN 1 ELSE 0 END AS DECIMAL(18, 2)) AS Positivacao, CAST(1 AS DECIMAL(18, 2)) AS Clientes,
           CAST(CASE WHEN X.Visitas > 0 THEN 100 ELSE 0 END AS DECIMAL(18, 2)) AS Cobertura, CAST(1 AS DECIMAL(18, 2)) AS Carteira
    FROM (SELECT HD.IdDiretoria, HD.Diretoria, HR.IdRegional, HR.Regional, U.Id AS IdVendedor, U.Nome AS Vendedor, C.Id AS IdCliente, C.Nome AS Cliente,
                 (SELECT COUNT(*) FROM [dbo].[UsuarioClienteAgenda] UCA INNER JOIN [dbo].[Agenda] A ON A.Id = UCA.IdAgenda AND A.Ativo = 1
                  WHERE UCA.IdUsuarioCliente = UC.Id AND UCA.Ativo = 1
                    AND CAST(A.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Planejado,
                 (SELECT COUNT(*) FROM [dbo].[Pedido] P WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1 AND P.IdUsuario = U.Id AND P.IdCliente = C.Id
                    AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Visitas
          FROM [dbo].[UsuarioCliente] UC
          INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario AND U.IdEmpresa = @IdEmpresa
          INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
          OUTER APPLY (SELECT TOP 1 D.Id AS IdDiretoria, D.Nome AS Diretoria FROM [dbo].[UsuarioDiretoria] X
                       INNER JOIN [dbo].[Diretoria] D ON D.Id = X.IdDiretoria WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HD
          OUTER APPLY (SELECT TOP 1 R.Id AS IdRegional, R.Nome AS Regional FROM [dbo].[UsuarioRegional] X
                       INNER JOIN [dbo].[Regional] R ON R.Id = X.IdRegional WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) HR
          WHERE UC.Ativo = 1
            AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%')
            AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                                  AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                                AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
                                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))) X
    ORDER BY X.Vendedor, X.IdVendedor, X.Cliente
END
