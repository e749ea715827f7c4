CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaQuestionarioItemEstoque]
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
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The stock counted in the company's stock forms (EstoqueFisico, 423) in the period (whole
    -- days): per item, the day, regional, filial, executor, the store with its bandeira, the product,
    -- the stock, expiry and lot; narrowed by the evaluation's hierarchy, role, the store's bandeira
    -- and rede lists (ids joined by commas, NULL or empty: all); by day, evaluation and product.
    -- @IdUsuario is the user asking.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Executor,
           C.Codigo AS CodigoCliente, C.Nome AS Cliente, B.Nome AS Bandeira, P.Codigo, P.Nome AS Produto, QI.EstoqueFisico, QI.Validade, QI.Lote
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
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.IdTipoFormulario = 423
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
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, P.Nome, QI.Id
END
