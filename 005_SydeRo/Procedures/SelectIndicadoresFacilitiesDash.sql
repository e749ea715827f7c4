CREATE PROCEDURE [dbo].[SelectIndicadoresFacilitiesDash]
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
    -- One row: the users who did facilities tasks started in the period and the metres they did.
    -- The lists (ids joined by commas, NULL for all) narrow the tasks by schedule, building (the
    -- schedule's store), room and form, their user by regional and filial, and the companies of
    -- the schedules (only @IdEmpresa when no list is given).
    SELECT COUNT(DISTINCT R.IdUsuario) AS QtdeUsuarios, CAST(ISNULL(SUM(R.Metragem), 0) AS DECIMAL(18, 2)) AS QtdeMetrosRealizados
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = R.IdFacilitiesCronograma
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    WHERE R.Ativo = 1
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')
      AND (@IdFacilitiesCronograma IS NULL OR ',' + @IdFacilitiesCronograma + ',' LIKE '%,' + CAST(FC.Id AS VARCHAR(10)) + ',%')
      AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
      AND (@IdFormulario IS NULL OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] TF WHERE TF.IdFacilitiesCronogramaTarefa = T.Id AND TF.Ativo = 1
                                      AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(TF.IdFormulario AS VARCHAR(10)) + ',%'))
      AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                                   AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
END
