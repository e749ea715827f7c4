CREATE PROCEDURE [dbo].[SelectPainelEfetividadePedido]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Order effectiveness per user of the team in the period (whole days), by name: the store
    -- visits done (check-ins), those with an order of the user at that store that day, the orders
    -- placed and the share of visits with an order (%). The team is the company's active users
    -- narrowed by their current diretoria, regional, filial and cargo and by id (lists of ids joined
    -- by commas, NULL or empty: all); @IdUsuario is the user asking.
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial,
           V.Visitas, V.VisitasComPedido,
           (SELECT COUNT(*) FROM [dbo].[Pedido] PE WHERE PE.IdUsuario = U.Id AND PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1
              AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Pedidos,
           CAST(ISNULL(100.0 * V.VisitasComPedido / NULLIF(V.Visitas, 0), 0) AS DECIMAL(18, 2)) AS Efetividade
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    CROSS APPLY (SELECT COUNT(*) AS Visitas,
                        ISNULL(SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Pedido] PE WHERE PE.IdUsuario = U.Id AND PE.IdCliente = AC.IdCliente AND PE.Ativo = 1
                                                       AND CAST(PE.DataInclusao AS DATE) = CAST(AC.CheckIn AS DATE)) THEN 1 ELSE 0 END), 0) AS VisitasComPedido
                 FROM [dbo].[Avaliacao] A
                 INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                 WHERE A.IdExecutor = U.Id AND A.Ativo = 1
                   AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) V
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
    ORDER BY U.Nome, U.Id
END
