CREATE PROCEDURE [dbo].[SelectDashPontoExtraNortalor]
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
    -- The extra display points won (negotiation type Conquistado, 4401) in the company's
    -- evaluations done in the period, counted per display (by name).
    -- The lists (ids joined by commas, NULL for all) narrow them by the store's bandeira's rede,
    -- the store and the user.
    SELECT X.Nome AS PontoExtra, COUNT(*) AS Qtde
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[DivulgacaoProduto] X ON X.Id = I.IdDivulgacaoProduto
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND I.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND I.IdTipoNegociacaoDivulgacaoProduto = 4401
    GROUP BY X.Id, X.Nome
    ORDER BY X.Nome
END
