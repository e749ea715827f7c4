CREATE PROCEDURE [dbo].[SelectIndicadorISEscolaTempoLoja]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Time in store per school (Nome, the store, by name) and day (Data, dd/MM/yyyy): the minutes
    -- between check-in and check-out of the company's store visits done in the period (Valor). The
    -- lists (ids joined by commas, NULL for all) narrow the visits by store, the executor's cargo and
    -- the executor.
    SELECT CONVERT(VARCHAR(10), CAST(AC.CheckIn AS DATE), 103) AS Data, C.Nome, CAST(SUM(DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut)) AS DECIMAL(18, 2)) AS Valor, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY CAST(AC.CheckIn AS DATE), C.Id, C.Nome
    ORDER BY C.Nome, C.Id, CAST(AC.CheckIn AS DATE)
END
