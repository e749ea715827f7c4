CREATE PROCEDURE [dbo].[SelectLinhaTempoUsuarioPedido]
    @IdUsuario INT,
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The user's order timeline in the period (whole days), in time order: the store visits'
    -- check-ins and check-outs (SelectLinhaTempoUsuario) and each order placed at a store of the
    -- company (the event with the order's number and the store's name, its time, the store's logo
    -- and the event's icon).
    SELECT E.Evento, E.DataEvento, E.CaminhoFoto, E.IconEvento
    FROM (SELECT 'Check-In ' + C.Nome AS Evento, AC.CheckIn AS DataEvento, C.Logo AS CaminhoFoto, 'fa-sign-in' AS IconEvento, AC.Id, 1 AS Ordem
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.CheckIn IS NOT NULL
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
          UNION ALL
          SELECT 'Check-Out ' + C.Nome, AC.CheckOut, C.Logo, 'fa-sign-out', AC.Id, 3
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.CheckOut IS NOT NULL
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
          UNION ALL
          SELECT 'Pedido ' + ISNULL(PE.NumeroPedido, CAST(PE.Id AS VARCHAR(10))) + ' ' + C.Nome, PE.DataInclusao, C.Logo, 'fa-shopping-cart', PE.Id, 2
          FROM [dbo].[Pedido] PE
          INNER JOIN [dbo].[Cliente] C ON C.Id = PE.IdCliente
          WHERE PE.IdUsuario = @IdUsuario AND PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1
            AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) E
    ORDER BY E.DataEvento, E.Ordem, E.Id
END
