CREATE PROCEDURE [dbo].[SelectGraficoPDVIdealIPE]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCanal VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Execution index of the ideal point of sale (IPE), as a pie: the share (%) of the answers to the
    -- ideal point-of-sale forms (form type PDVIdeal, 409) of the company's evaluations done in the
    -- period that were correct (Conforme) and not (Não Conforme). The lists (ids joined by commas,
    -- NULL for all) narrow the evaluations by regional (and its canal), filial, user, the user's
    -- cargo, the store and its bandeira's rede.
    SELECT T.name, CAST(ISNULL(100.0 * SUM(CASE WHEN X.Correta = T.Correta THEN 1 ELSE 0 END) / NULLIF(COUNT(X.Correta), 0), 0) AS DECIMAL(18, 2)) AS y,
           CAST(NULL AS VARCHAR(20)) AS color
    FROM (SELECT 1 AS Correta, 'Conforme' AS name UNION ALL SELECT 0, N'Não Conforme') T
    LEFT JOIN (SELECT CASE WHEN Q.Correta = 1 THEN 1 ELSE 0 END AS Correta
          FROM [dbo].[AvaliacaoClienteQuestionario] Q
          INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
          INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
          LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND Q.Ativo = 1
            AND F.IdTipoFormulario = 409
            AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
            AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
            AND (@IdCanal IS NULL OR ',' + @IdCanal + ',' LIKE '%,' + CAST(R.IdCanal AS VARCHAR(10)) + ',%')
            AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')) X ON 1 = 1
    GROUP BY T.Correta, T.name
    ORDER BY T.Correta DESC
END
