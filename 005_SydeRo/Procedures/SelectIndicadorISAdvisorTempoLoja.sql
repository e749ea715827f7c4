CREATE PROCEDURE [dbo].[SelectIndicadorISAdvisorTempoLoja]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Time in store per day (Data, dd/MM/yyyy) and advisor (Nome, the executor, by name): the minutes
    -- between check-in and check-out of the company's store visits done in the period (Valor), 0 on
    -- the days of the period with visits where the advisor made none. The lists (ids joined by commas,
    -- NULL for all) narrow the visits by store, the executor's cargo and the executor.
    SELECT CONVERT(VARCHAR(10), D.Dia, 103) AS Data, U.Nome, CAST(ISNULL(SUM(V.Minutos), 0) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM (SELECT DISTINCT CAST(AC.CheckIn AS DATE) AS Dia
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND AC.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) D
    CROSS JOIN (SELECT DISTINCT A.IdExecutor
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND AC.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) X
    INNER JOIN [dbo].[Usuario] U ON U.Id = X.IdExecutor
    LEFT JOIN (SELECT A.IdExecutor, CAST(AC.CheckIn AS DATE) AS Dia, DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut) AS Minutos
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND AC.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) V ON V.IdExecutor = X.IdExecutor AND V.Dia = D.Dia
    GROUP BY D.Dia, U.Id, U.Nome
    ORDER BY D.Dia, U.Nome, U.Id
END
