CREATE PROCEDURE [dbo].[SelectIndicadorISTiposRelatorio]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Reports per store (Cliente, by name) and form (Nome, by name): the company's store visits done
    -- in the period that answered the form (Qtde). The lists (ids joined by commas, NULL for all)
    -- narrow the visits by store, the executor's cargo and the executor.
    SELECT C.Nome AS Cliente, F.Nome, CAST(COUNT(DISTINCT AC.Id) AS DECIMAL(18, 2)) AS Qtde, CAST(NULL AS VARCHAR(20)) AS Cor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacaoCliente = AC.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY C.Id, C.Nome, F.Id, F.Nome
    ORDER BY C.Nome, C.Id, F.Nome
END
