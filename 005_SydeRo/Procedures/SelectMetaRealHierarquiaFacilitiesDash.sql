CREATE PROCEDURE [dbo].[SelectMetaRealHierarquiaFacilitiesDash]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @IdFacilitiesCronograma VARCHAR(MAX) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per user with facilities tasks planned in the period (tasks in the user's agenda days; by
    -- name): the task justifications the user sent for the period (Qtde), the planned tasks
    -- (Previsto), those done (Realizado: answered for that agenda day) and their share (%).
    -- The lists (ids joined by commas, NULL for all) narrow the tasks by schedule, building (the
    -- schedule's store), room and form, their user by regional and filial, and the companies of
    -- the schedules (only @IdEmpresa when no list is given).
    SELECT U.Id AS IdUsuario, U.Nome,
           CAST((SELECT COUNT(*) FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J
                 INNER JOIN [dbo].[Agenda] JA ON JA.Id = J.IdAgenda
                 WHERE J.IdUsuario = U.Id AND J.Ativo = 1
                   AND CAST(JA.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS VARCHAR(20)) AS Qtde,
           CAST(COUNT(*) AS VARCHAR(20)) AS Previsto, CAST(SUM(P.Realizada) AS VARCHAR(20)) AS Realizado,
           CAST(100 * SUM(P.Realizada) / COUNT(*) AS INT) AS Porcentagem
    FROM (SELECT AG.IdUsuario,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
                                     WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
          INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
          WHERE FTA.Ativo = 1
            AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')
            AND (@IdFacilitiesCronograma IS NULL OR ',' + @IdFacilitiesCronograma + ',' LIKE '%,' + CAST(FC.Id AS VARCHAR(10)) + ',%')
            AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND (@IdFormulario IS NULL OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] TF WHERE TF.IdFacilitiesCronogramaTarefa = T.Id AND TF.Ativo = 1
                                            AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(TF.IdFormulario AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                                         AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))) P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
