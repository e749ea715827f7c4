CREATE PROCEDURE [dbo].[SelectRelatorioSaidaProdutos]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCategoria VARCHAR(MAX) = NULL,
    @IdSubCategoria VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The products' outflow: per store and product, the quantities sold noted in the company's sales
    -- forms (QtdeVendas, 434) in the period, narrowed by the evaluation's hierarchy and promoter lists
    -- and the product, its subcategory and category (an empty list: all); by store, category and
    -- product.
    SELECT C.Codigo AS CodigoCliente, C.Nome AS Cliente, CT.Nome AS Categoria, SC.Nome AS SubCategoria, P.Codigo, P.Nome AS Produto,
           SUM(QI.Quantidade) AS Quantidade
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] QI ON QI.IdAvaliacaoClienteQuestionario = Q.Id AND QI.Ativo = 1
    INNER JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    LEFT JOIN [dbo].[SubCategoria] SC ON SC.Id = P.IdSubCategoria
    LEFT JOIN [dbo].[Categoria] CT ON CT.Id = SC.IdCategoria
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.IdTipoFormulario = 434 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdCategoria, '') = '' OR CHARINDEX(',' + CAST(SC.IdCategoria AS VARCHAR(10)) + ',', ',' + @IdCategoria + ',') > 0)
      AND (ISNULL(@IdSubCategoria, '') = '' OR CHARINDEX(',' + CAST(P.IdSubCategoria AS VARCHAR(10)) + ',', ',' + @IdSubCategoria + ',') > 0)
      AND (ISNULL(@IdProduto, '') = '' OR CHARINDEX(',' + CAST(P.Id AS VARCHAR(10)) + ',', ',' + @IdProduto + ',') > 0)
    GROUP BY C.Id, C.Codigo, C.Nome, CT.Nome, SC.Nome, P.Id, P.Codigo, P.Nome
    ORDER BY C.Nome, CT.Nome, P.Nome
END
