CREATE PROCEDURE [dbo].[SelectRelatorioPesquisaAnaliticoGenerico2]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCategoria INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The product items of the category collected in the company's evaluations made in the period
    -- (any form), narrowed by the hierarchy and promoter lists (an empty list: all).
    SELECT A.Id AS IdAvaliacao, A.DataRealizacao AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Executor,
           C.Codigo AS CodigoCliente, C.Nome AS Cliente, P.Codigo, P.Nome AS Produto, F.Nome AS Formulario,
           QI.ValorItem, QI.ProdutoPresente, QI.Quantidade, QI.FrenteProduto, QI.EstoqueFisico
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Diretoria] D ON D.Id = A.IdDiretoria
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] QI ON QI.IdAvaliacaoClienteQuestionario = Q.Id AND QI.Ativo = 1
    INNER JOIN [dbo].[Produto] P ON P.Id = QI.IdProduto
    LEFT JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    INNER JOIN [dbo].[SubCategoria] SC ON SC.Id = P.IdSubCategoria
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND SC.IdCategoria = @IdCategoria
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, P.Nome, QI.Id
END
