CREATE PROCEDURE [dbo].[SelectGraficoAtividadeRealizadaFacilites]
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
    -- Per user (Labels, by name): the facilities tasks of the company's schedules the user answered,
    -- started in the period (Datas), and their metres (DataSecundaria). The lists (ids joined by
    -- commas, NULL for all) narrow the users by regional, filial, cargo and id and the tasks by
    -- building (the schedule's store) and room.
    SELECT U.Nome AS Labels, CAST(COUNT(*) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(R.Metragem) AS DECIMAL(18, 2)) AS DataSecundaria
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = R.IdFacilitiesCronograma
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    WHERE FC.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                         AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                         AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
      AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = R.IdUsuario AND X.Ativo = 1
                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(R.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
