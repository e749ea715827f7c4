CREATE PROCEDURE [dbo].[SelectGraficoGaugeAgendaMetaReal]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One row (Labels 'Agenda'), for the gauge: the store visits planned in the agendas of the
    -- company's users for the period (Previsto), those done (Realizado: the user checked in at that
    -- store that day), also as Datas, and their share (Porcentagem, %). The regional and filial lists
    -- (ids joined by commas, NULL for all) narrow the users.
    SELECT 'Agenda' AS Labels, CAST(COUNT(P.Realizada) AS VARCHAR(20)) AS Previsto, CAST(ISNULL(SUM(P.Realizada), 0) AS VARCHAR(20)) AS Realizado,
           CAST(ISNULL(SUM(P.Realizada), 0) AS DECIMAL(18, 2)) AS Datas,
           CAST(ISNULL(100.0 * SUM(P.Realizada) / NULLIF(COUNT(P.Realizada), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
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
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))) P
END
