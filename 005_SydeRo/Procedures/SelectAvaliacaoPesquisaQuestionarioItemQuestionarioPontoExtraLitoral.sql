CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaQuestionarioItemQuestionarioPontoExtraLitoral]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The extra display points noted in the company's evaluations in the period (whole days): per
    -- answered item with a display, the day, regional, filial, executor, the store, the question, the
    -- product, the display, its type, position and negotiation, and the product's fronts; narrowed
    -- by the evaluation's hierarchy and role lists (ids joined by commas, NULL or empty: all); by
    -- day, evaluation and display. @IdUsuario is the user asking.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Executor,
           C.Codigo AS CodigoCliente, C.Nome AS Cliente, QU.Nome AS Questionario, P.Nome AS Produto, D.Nome AS PontoExtra, TD.Nome AS TipoPontoExtra,
           PO.Nome AS Posicao, NE.Nome AS Negociacao, QI.FrenteProduto
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] QI ON QI.IdAvaliacaoClienteQuestionario = Q.Id AND QI.Ativo = 1
    LEFT JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    INNER JOIN [dbo].[DivulgacaoProduto] D ON D.Id = QI.IdDivulgacaoProduto
    LEFT JOIN [dbo].[Valor] TD ON TD.Id = QI.IdTipoDivulgacaoProduto
    LEFT JOIN [dbo].[PosicaoDivulgacaoProduto] PO ON PO.Id = QI.IdPosicaoDivulgacaoProduto
    LEFT JOIN [dbo].[Valor] NE ON NE.Id = QI.IdTipoNegociacaoDivulgacaoProduto
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretor AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, D.Nome, QI.Id
END
