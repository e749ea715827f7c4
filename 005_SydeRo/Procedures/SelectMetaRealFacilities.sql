CREATE PROCEDURE [dbo].[SelectMetaRealFacilities]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- The facilities tasks planned in the user's agenda days of the period, per day (dd/MM/yyyy)
    -- and task (by description), each planned (Previsto) and done or not (Realizado: answered for
    -- that agenda day); the company list (ids joined by commas; only @IdEmpresa when none is given)
    -- narrows the schedules.
    SELECT CONVERT(VARCHAR(10), CAST(AG.DataReferencia AS DATE), 103) AS DataReferencia, T.Descricao AS Tarefa,
           CAST(1 AS BIT) AS Previsto,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
                                     WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS Realizado
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    WHERE AG.IdUsuario = @IdUsuario
      AND FTA.Ativo = 1
      AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')
    ORDER BY CAST(AG.DataReferencia AS DATE), FTA.Ordem, T.Descricao
END
