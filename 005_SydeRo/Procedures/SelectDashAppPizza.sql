CREATE PROCEDURE [dbo].[SelectDashAppPizza]
    @IdEmpresa INT,
    @DataReferencia DATETIME,
    @IdUsuario INT
AS
BEGIN
    -- Of the company's store visits planned in its users' agendas for the reference day, done
    -- (Realizada) where the user checked in at that store that day. Two slices: those done
    -- (Realizadas) and those not done (Não Realizadas).
    SELECT T.name, CAST(SUM(CASE WHEN P.Realizada = T.Realizada THEN 1 ELSE 0 END) AS DECIMAL(18, 2)) AS y, CAST(NULL AS VARCHAR(20)) AS color
    FROM (SELECT 1 AS Realizada, N'Realizadas' AS name UNION ALL SELECT 0, N'Não Realizadas') T
    LEFT JOIN (SELECT AG.IdUsuario,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                     WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                       AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE AG.Ativo = 1
            AND U.IdEmpresa = @IdEmpresa
            AND CAST(AG.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)) P ON 1 = 1
    GROUP BY T.Realizada, T.name
    ORDER BY T.Realizada DESC
END
