CREATE PROCEDURE [dbo].[SelectGraficoShareSelsaraConcorrenteSubcategoria]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdSubCategoria VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Shelf share of the company's own products (Próprio, product type 700) and of the competitors'
    -- (Concorrente, 701) per subcategory (by name) in the share forms (form type SharedeGondola, 405)
    -- of the company's evaluations done in the period: the type's fronts over the shelf's total fronts
    -- of its items, in %, 0 where the type has none. The lists (ids joined by commas, NULL for all)
    -- narrow them by the evaluation's diretoria, regional, filial and promotor, the store's bandeira's
    -- rede, the item's subcategory, the store's bandeira and the store.
    SELECT SC.Nome AS Familia, T.Titulo,
           CAST(ISNULL(100.0 * SUM(CASE WHEN I.IdTipoProduto = T.Id THEN I.FrenteProduto END)
                       / NULLIF(SUM(CASE WHEN I.IdTipoProduto = T.Id THEN I.TotalFrente END), 0), 0) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[SubCategoria] SC ON SC.Id = I.IdSubCategoria
    CROSS JOIN (SELECT 700 AS Id, N'Próprio' AS Titulo UNION ALL SELECT 701, N'Concorrente') T
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND I.Ativo = 1
      AND F.IdTipoFormulario = 405
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdSubCategoria IS NULL OR ',' + @IdSubCategoria + ',' LIKE '%,' + CAST(I.IdSubCategoria AS VARCHAR(10)) + ',%')
      AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
    GROUP BY SC.Id, SC.Nome, T.Id, T.Titulo
    ORDER BY SC.Nome, SC.Id, T.Id
END
