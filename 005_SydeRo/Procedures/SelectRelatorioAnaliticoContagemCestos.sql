CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoContagemCestos]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The counts made in the company's evaluations in the period (whole days): each answered item
    -- with a quantity, with the day, regional, filial, executor and role, the store, the form, the
    -- question, the product (or item) counted and the quantity, narrowed by the role, hierarchy and
    -- promoter lists (ids joined by commas, NULL or empty: all); by day, evaluation and product.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Executor,
           CG.Nome AS Cargo, C.Codigo AS CodigoCliente, C.Nome AS Cliente, F.Nome AS Formulario, QU.Nome AS Questionario,
           ISNULL(P.Nome, IT.Nome) AS Produto, QI.Quantidade
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] QI ON QI.IdAvaliacaoClienteQuestionario = Q.Id AND QI.Ativo = 1 AND QI.Quantidade > 0
    LEFT JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    LEFT JOIN [dbo].[Item] IT ON IT.Id = QI.IdItem
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, ISNULL(P.Nome, IT.Nome), QI.Id
END
