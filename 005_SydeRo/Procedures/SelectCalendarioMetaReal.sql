CREATE PROCEDURE [dbo].[SelectCalendarioMetaReal]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One calendar event per day of the period with the store visits planned in the agendas of the
    -- company's users for the period (Previsto), those done (Realizado: the user checked in at that
    -- store that day): title 'Realizado <done> de <planned>', start the day (yyyy-MM-dd), DataDefault
    -- the period's first day. The lists (ids joined by commas, NULL for all) narrow the users by
    -- cargo, regional, filial and id (IdPromotor).
    SELECT CONVERT(VARCHAR(10), CAST(@DataInicio AS DATE), 23) AS DataDefault,
           'Realizado ' + CAST(SUM(P.Realizada) AS VARCHAR(10)) + ' de ' + CAST(COUNT(*) AS VARCHAR(10)) AS title,
           CONVERT(VARCHAR(10), CAST(P.DataReferencia AS DATE), 23) AS start
    FROM (SELECT AG.IdUsuario, AG.DataReferencia, UC.IdCliente,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                     WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                       AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE AG.Ativo = 1
            AND U.IdEmpresa = @IdEmpresa
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')) P
    GROUP BY CAST(P.DataReferencia AS DATE)
    ORDER BY CAST(P.DataReferencia AS DATE)
END
