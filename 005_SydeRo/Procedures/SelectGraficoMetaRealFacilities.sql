CREATE PROCEDURE [dbo].[SelectGraficoMetaRealFacilities]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- One row (Labels 'Tarefas'), for the gauge: the facilities tasks planned in the users' agendas
    -- for the period (Previsto), those done (Realizado: answered for that agenda day), also as Datas,
    -- and their share (Porcentagem, %). The lists (ids joined by commas, NULL for all) narrow the
    -- users by regional, filial and id, the tasks by building (the schedule's store) and room, and the
    -- schedules' companies (only @IdEmpresa when no list is given).
    SELECT 'Tarefas' AS Labels, CAST(COUNT(P.Realizada) AS VARCHAR(20)) AS Previsto, CAST(ISNULL(SUM(P.Realizada), 0) AS VARCHAR(20)) AS Realizado,
           CAST(ISNULL(SUM(P.Realizada), 0) AS DECIMAL(18, 2)) AS Datas,
           CAST(ISNULL(100.0 * SUM(P.Realizada) / NULLIF(COUNT(P.Realizada), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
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
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
            AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')) P
END
