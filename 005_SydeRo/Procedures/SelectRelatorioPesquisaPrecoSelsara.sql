CREATE PROCEDURE [dbo].[SelectRelatorioPesquisaPrecoSelsara]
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
    -- Per product, the price most often collected (the mode; the lowest on a tie) in the company's
    -- price forms (PrecoVenda, 403) of the period, with how many times, narrowed by the role, hierarchy
    -- and promoter lists (an empty list: all).
    SELECT X.Codigo, X.Produto, X.Preco AS PrecoModa, X.Vezes
    FROM (SELECT P.Codigo, P.Nome AS Produto, QI.ValorItem AS Preco, COUNT(QI.Id) AS Vezes,
                 ROW_NUMBER() OVER (PARTITION BY P.Id ORDER BY COUNT(QI.Id) DESC, QI.ValorItem) AS Ordem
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
          WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.IdTipoFormulario = 403
            AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
            AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
            AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
            AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
            AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
          GROUP BY P.Id, P.Codigo, P.Nome, QI.ValorItem) X
    WHERE X.Ordem = 1
    ORDER BY X.Produto
END
