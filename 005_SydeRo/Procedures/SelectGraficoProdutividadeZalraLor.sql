CREATE PROCEDURE [dbo].[SelectGraficoProdutividadeZalraLor]
    @Tipo INT,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Productivity per period (Labels) of the company's evaluations: the store visits done (Indicador
    -- 'Visitas', check-ins, as columns) and the stores visited ('Lojas', as a line), as Datas. The
    -- period is the day (@Tipo 1, dd/MM/yyyy), the week from @DataInicio (2, 'Semana 1' holds its
    -- first seven days) or the month (3, MM/yyyy). The lists (ids joined by commas, NULL for all)
    -- narrow the evaluations by their regional, filial, the executor's cargo and the executor.
    SELECT MIN(P.Label) AS Labels, T.Indicador,
           CAST(CASE T.Id WHEN 1 THEN COUNT(*) ELSE COUNT(DISTINCT P.IdCliente) END AS DECIMAL(18, 2)) AS Datas, T.Tipo, CAST(NULL AS VARCHAR(20)) AS CorPrimaria
    FROM (SELECT CASE @Tipo WHEN 1 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(AC.CheckIn AS DATE))
                    WHEN 2 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(AC.CheckIn AS DATE)) / 7
                    ELSE YEAR(AC.CheckIn) * 100 + MONTH(AC.CheckIn) END AS Periodo,
                 CASE @Tipo WHEN 1 THEN CONVERT(VARCHAR(10), CAST(AC.CheckIn AS DATE), 103)
                    WHEN 2 THEN 'Semana ' + CAST(DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(AC.CheckIn AS DATE)) / 7 + 1 AS VARCHAR(10))
                    ELSE RIGHT('0' + CAST(MONTH(AC.CheckIn) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(AC.CheckIn) AS VARCHAR(4)) END AS Label, AC.IdCliente
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE AC.Ativo = 1
            AND A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
            AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) P
    CROSS JOIN (SELECT 1 AS Id, 'Visitas' AS Indicador, 'bar' AS Tipo UNION ALL SELECT 2, 'Lojas', 'line') T
    GROUP BY P.Periodo, T.Id, T.Indicador, T.Tipo
    ORDER BY P.Periodo, T.Id
END
