CREATE PROCEDURE [dbo].[SelectGraficoAbsenteismoZalraLor]
    @Tipo INT,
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
    -- Absenteeism per period (Labels): of the agenda days with store visits planned for the company's
    -- users, those on which the user checked in somewhere (Indicador 'Presenças') and those on which
    -- he did not ('Ausências'), as Datas. The period is the day (@Tipo 1, dd/MM/yyyy), the week from
    -- @DataInicio (2, 'Semana 1' holds its first seven days) or the month (3, MM/yyyy). The lists (ids
    -- joined by commas, NULL for all) narrow the users by regional, filial, cargo and id.
    SELECT MIN(P.Label) AS Labels, T.Indicador,
           CAST(SUM(CASE WHEN P.Presente = T.Presente THEN 1 ELSE 0 END) AS DECIMAL(18, 2)) AS Datas, CAST(NULL AS VARCHAR(20)) AS CorPrimaria
    FROM (SELECT CASE @Tipo WHEN 1 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE))
                          WHEN 2 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE)) / 7
                          ELSE YEAR(V.DataReferencia) * 100 + MONTH(V.DataReferencia) END AS Periodo,
                 CASE @Tipo WHEN 1 THEN CONVERT(VARCHAR(10), CAST(V.DataReferencia AS DATE), 103)
                          WHEN 2 THEN 'Semana ' + CAST(DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE)) / 7 + 1 AS VARCHAR(10))
                          ELSE RIGHT('0' + CAST(MONTH(V.DataReferencia) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(V.DataReferencia) AS VARCHAR(4)) END AS Label, V.Presente
          FROM (SELECT AG.DataReferencia,
                       CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                         WHERE A.IdExecutor = AG.IdUsuario AND AC.Ativo = 1 AND A.Ativo = 1
                                           AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Presente
                FROM [dbo].[Agenda] AG
                INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
                WHERE AG.Ativo = 1
                  AND U.IdEmpresa = @IdEmpresa
                  AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                  AND EXISTS (SELECT 1 FROM [dbo].[UsuarioClienteAgenda] UCA WHERE UCA.IdAgenda = AG.Id AND UCA.Ativo = 1)
                  AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                     AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
                  AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                     AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
                  AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                     AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
                  AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')) V) P
    CROSS JOIN (SELECT 1 AS Presente, N'Presenças' AS Indicador UNION ALL SELECT 0, N'Ausências') T
    GROUP BY P.Periodo, T.Presente, T.Indicador
    ORDER BY P.Periodo, T.Presente DESC
END
