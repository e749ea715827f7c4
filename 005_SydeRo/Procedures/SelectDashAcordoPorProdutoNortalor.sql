CREATE PROCEDURE [dbo].[SelectDashAcordoPorProdutoNortalor]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdTipoCargo INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per product of the items negotiated (4400) or won (4401) as extra display points in the
    -- company's evaluations done in the period, by product name: how many of each kind, both
    -- kinds on every product.
    -- The lists (ids joined by commas, NULL for all) narrow them by the store's bandeira's rede,
    -- the store and the user.
    SELECT V.Nome AS Titulo, X.Nome AS Produto,
           CAST(SUM(CASE WHEN I.IdTipoNegociacaoDivulgacaoProduto = V.Id THEN 1 ELSE 0 END) AS DECIMAL(18, 0)) AS Qtde
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[Produto] X ON X.Id = I.IdProduto
    CROSS JOIN [dbo].[Valor] V
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND I.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND I.IdTipoNegociacaoDivulgacaoProduto IN (4400, 4401)
      AND V.Id IN (4400, 4401)
    GROUP BY X.Id, X.Nome, V.Id, V.Nome
    ORDER BY X.Nome, X.Id, V.Id
END
