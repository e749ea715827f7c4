CREATE PROCEDURE [dbo].[SelectMetaRealHierarquiaFacilitiesDashSubordinados]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdSuperior INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per user with facilities tasks planned in the period (tasks in the user's agenda days; by
    -- name): the task justifications the user sent for the period (Qtde), the planned tasks
    -- (Previsto), those done (Realizado: answered for that agenda day) and their share (%).
    -- Only the users whose active hierarchy names @IdSuperior as their superior, in the schedules
    -- of the companies of the list (ids joined by commas; only @IdEmpresa when none is given).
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
            AND EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = AG.IdUsuario AND H.IdSuperior = @IdSuperior AND H.Ativo = 1)) P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
