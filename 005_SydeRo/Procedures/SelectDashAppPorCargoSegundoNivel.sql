CREATE PROCEDURE [dbo].[SelectDashAppPorCargoSegundoNivel]
    @IdEmpresa INT,
    @DataReferencia DATETIME,
    @IdUsuario INT
AS
BEGIN
    -- Of the company's store visits planned in its users' agendas for the reference day, done
    -- (Realizada) where the user checked in at that store that day. Per cargo (id and name: the
    -- cargo's name, the first level's drilldown key) and user of that cargo (Nome): the share (%) of
    -- the user's planned visits done, as text; by cargo and user name.
    SELECT CG.Nome AS id, CG.Nome AS name, US.Nome, CAST(CAST(100.0 * SUM(P.Realizada) / COUNT(*) AS DECIMAL(18, 2)) AS VARCHAR(20)) AS Valor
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
    INNER JOIN [dbo].[Usuario] US ON US.Id = P.IdUsuario
    INNER JOIN [dbo].[UsuarioCargo] UCG ON UCG.IdUsuario = P.IdUsuario AND UCG.Ativo = 1
    INNER JOIN [dbo].[Cargo] CG ON CG.Id = UCG.IdCargo
    GROUP BY CG.Id, CG.Nome, US.Id, US.Nome
    ORDER BY CG.Nome, CG.Id, US.Nome, US.Id
END
