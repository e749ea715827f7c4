CREATE PROCEDURE [dbo].[SelectDashAppPorCargo]
    @IdEmpresa INT,
    @DataReferencia DATETIME,
    @IdUsuario INT
AS
BEGIN
    -- Of the company's store visits planned in its users' agendas for the reference day, done
    -- (Realizada) where the user checked in at that store that day. Per cargo of the users (by name):
    -- the share (%) of its planned visits done; the drilldown key is the cargo's name.
    SELECT CG.Nome AS name, CAST(100.0 * SUM(P.Realizada) / COUNT(*) AS DECIMAL(18, 2)) AS y, CG.Nome AS drilldown
    FROM (SELECT AG.IdUsuario,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                     WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                       AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE AG.Ativo = 1
            AND U.IdEmpresa = @IdEmpresa
            AND CAST(AG.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)) P
    INNER JOIN [dbo].[UsuarioCargo] UCG ON UCG.IdUsuario = P.IdUsuario AND UCG.Ativo = 1
    INNER JOIN [dbo].[Cargo] CG ON CG.Id = UCG.IdCargo
    GROUP BY CG.Id, CG.Nome
    ORDER BY CG.Nome, CG.Id
END
