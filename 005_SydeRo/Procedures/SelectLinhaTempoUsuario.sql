CREATE PROCEDURE [dbo].[SelectLinhaTempoUsuario]
    @IdUsuario INT,
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The user's visit timeline in the period (whole days), in time order: each check-in and
    -- check-out at a store of the company (the event with the store's name, its time, the store's
    -- logo and the event's icon).
    SELECT E.Evento, E.DataEvento, E.CaminhoFoto, E.IconEvento
    FROM (SELECT 'Check-In ' + C.Nome AS Evento, AC.CheckIn AS DataEvento, C.Logo AS CaminhoFoto, 'fa-sign-in' AS IconEvento, AC.Id, 1 AS Ordem
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.CheckIn IS NOT NULL
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
          UNION ALL
          SELECT 'Check-Out ' + C.Nome, AC.CheckOut, C.Logo, 'fa-sign-out', AC.Id, 2
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.CheckOut IS NOT NULL
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) E
    ORDER BY E.DataEvento, E.Id, E.Ordem
END
