CREATE PROCEDURE [dbo].[SelectTempoAtendimentoFacilitesJustificativa]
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
    -- Service time of the justifications per room (Nome, by description) and day (Data, dd/MM/yyyy):
    -- the average minutes from the justification of a facilities task not done to its approver's
    -- answer (Valor), for the justifications sent in the period and answered. The lists (ids joined by
    -- commas, NULL for all) narrow them by the schedule's store (IdCliente), the user's cargo and the
    -- user, building (the schedule's store) and room, and the schedules' companies (only @IdEmpresa
    -- when no list is given).
    SELECT CONVERT(VARCHAR(10), CAST(J.DataInclusao AS DATE), 103) AS Data, AM.Descricao AS Nome,
           CAST(AVG(1.0 * DATEDIFF(MINUTE, J.DataInclusao, J.DataAprovador)) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = J.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = T.IdAmbienteLocalizacaoFacilities
    WHERE J.Ativo = 1
      AND J.DataAprovador IS NOT NULL
      AND CAST(J.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = J.IdUsuario AND X.Ativo = 1
                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(J.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
      AND ((@IdEmpresas IS NULL AND FC.IdEmpresa = @IdEmpresa) OR ',' + @IdEmpresas + ',' LIKE '%,' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',%')
    GROUP BY CAST(J.DataInclusao AS DATE), AM.Id, AM.Descricao
    ORDER BY CAST(J.DataInclusao AS DATE), AM.Descricao, AM.Id
END
