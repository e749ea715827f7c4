CREATE PROCEDURE [dbo].[SelectTempoAtendimentoFacilites]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- Service time per room (Nome, by description) and day (Data, dd/MM/yyyy): the average minutes
    -- from start to end (Valor) of the facilities tasks answered in the period. The lists (ids joined
    -- by commas, NULL for all) narrow them by the store answered (IdCliente), the user's cargo and the
    -- user, building (the schedule's store) and room, and the schedules' companies (only @IdEmpresa
    -- when no list is given).
    SELECT CONVERT(VARCHAR(10), CAST(R.DataInicio AS DATE), 103) AS Data, AM.Descricao AS Nome,
           CAST(AVG(1.0 * DATEDIFF(MINUTE, R.DataInicio, R.DataTermino)) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = R.IdFacilitiesCronograma
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
    WHERE R.Ativo = 1
      AND R.DataTermino IS NOT NULL
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(R.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(R.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
      AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')
    GROUP BY CAST(R.DataInicio AS DATE), AM.Id, AM.Descricao
    ORDER BY CAST(R.DataInicio AS DATE), AM.Descricao, AM.Id
END
