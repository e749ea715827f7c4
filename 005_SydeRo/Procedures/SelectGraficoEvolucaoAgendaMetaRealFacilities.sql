CREATE PROCEDURE [dbo].[SelectGraficoEvolucaoAgendaMetaRealFacilities]
    @Tipo INT,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per period (Labels): the facilities tasks planned in the users' agendas for the period
    -- (Previsto), those done (Realizado: answered for that agenda day) and their share (Porcentagem,
    -- %); Datas and DataSecundaria hold the planned and done as numbers. The period is the day (@Tipo
    -- 1, dd/MM/yyyy), the week from @DataInicio (2, 'Semana 1' holds its first seven days) or the
    -- month (3, MM/yyyy). The lists (ids joined by commas, NULL for all) narrow the users by regional,
    -- filial, cargo and id and the tasks by building (the schedule's store) and room.
    SELECT MIN(P.Label) AS Labels, CAST(COUNT(*) AS VARCHAR(20)) AS Previsto, CAST(SUM(P.Realizada) AS VARCHAR(20)) AS Realizado,
           CAST(COUNT(*) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(P.Realizada) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(100.0 * SUM(P.Realizada) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT CASE @Tipo WHEN 1 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE))
                    WHEN 2 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE)) / 7
                    ELSE YEAR(V.DataReferencia) * 100 + MONTH(V.DataReferencia) END AS Periodo,
                 CASE @Tipo WHEN 1 THEN CONVERT(VARCHAR(10), CAST(V.DataReferencia AS DATE), 103)
                    WHEN 2 THEN 'Semana ' + CAST(DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(V.DataReferencia AS DATE)) / 7 + 1 AS VARCHAR(10))
                    ELSE RIGHT('0' + CAST(MONTH(V.DataReferencia) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(V.DataReferencia) AS VARCHAR(4)) END AS Label, V.Realizada
          FROM (SELECT AG.IdUsuario, AG.DataReferencia, T.IdAmbienteLocalizacaoFacilities,
                           CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
                                               WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS Realizada
                    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
                    INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
                    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
                    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
                    WHERE FTA.Ativo = 1
                      AND AG.Ativo = 1
                      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                      AND FC.IdEmpresa = @IdEmpresa
                      AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
                      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
                      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
                      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
                      AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
                      AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')) V) P
    GROUP BY P.Periodo
    ORDER BY P.Periodo
END
