CREATE PROCEDURE [dbo].[SelectGraficoQuantitativoBotijaoZalraLor]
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
    -- Quantities per period (Labels) and product (Indicador, by name): the sum of the quantities
    -- (Datas) of the product's items answered in the company's evaluations. The period is the day
    -- (@Tipo 1, dd/MM/yyyy), the week from @DataInicio (2, 'Semana 1' holds its first seven days) or
    -- the month (3, MM/yyyy). The lists (ids joined by commas, NULL for all) narrow the evaluations by
    -- their regional, filial, the executor's cargo and the executor.
    SELECT MIN(P.Label) AS Labels, P.Indicador, CAST(SUM(P.Quantidade) AS DECIMAL(18, 2)) AS Datas, CAST(NULL AS VARCHAR(20)) AS CorPrimaria
    FROM (SELECT CASE @Tipo WHEN 1 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(A.DataRealizacao AS DATE))
                    WHEN 2 THEN DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(A.DataRealizacao AS DATE)) / 7
                    ELSE YEAR(A.DataRealizacao) * 100 + MONTH(A.DataRealizacao) END AS Periodo,
                 CASE @Tipo WHEN 1 THEN CONVERT(VARCHAR(10), CAST(A.DataRealizacao AS DATE), 103)
                    WHEN 2 THEN 'Semana ' + CAST(DATEDIFF(DAY, CAST(@DataInicio AS DATE), CAST(A.DataRealizacao AS DATE)) / 7 + 1 AS VARCHAR(10))
                    ELSE RIGHT('0' + CAST(MONTH(A.DataRealizacao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(A.DataRealizacao) AS VARCHAR(4)) END AS Label,
                 PR.Nome AS Indicador, I.Quantidade
          FROM [dbo].[AvaliacaoClienteQuestionario] Q
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
          INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] I ON I.IdAvaliacaoClienteQuestionario = Q.Id AND I.Ativo = 1
          INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
          WHERE Q.Ativo = 1
            AND A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
            AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) P
    GROUP BY P.Periodo, P.Indicador
    ORDER BY P.Periodo, P.Indicador
END
