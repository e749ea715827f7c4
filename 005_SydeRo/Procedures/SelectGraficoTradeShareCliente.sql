CREATE PROCEDURE [dbo].[SelectGraficoTradeShareCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdFamilia VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL
AS
BEGIN
    -- Trade shelf share per store (Labels, by name): the fronts of the products' items over the
    -- shelf's total fronts, in % (Datas), in the share forms (form type SharedeGondola, 405) of the
    -- company's evaluations done in the period. The lists (ids joined by commas, NULL for all) narrow
    -- the items by store, the product's family and id, and the evaluations by executor.
    SELECT C.Nome AS Labels, CAST(ISNULL(100.0 * SUM(I.FrenteProduto) / NULLIF(SUM(I.TotalFrente), 0), 0) AS DECIMAL(18, 2)) AS Datas
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND I.Ativo = 1
      AND F.IdTipoFormulario = 405
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdFamilia IS NULL OR ',' + @IdFamilia + ',' LIKE '%,' + CAST(PR.IdFamilia AS VARCHAR(10)) + ',%')
      AND (@IdProduto IS NULL OR ',' + @IdProduto + ',' LIKE '%,' + CAST(PR.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY C.Id, C.Nome
    ORDER BY C.Nome, C.Id
END
