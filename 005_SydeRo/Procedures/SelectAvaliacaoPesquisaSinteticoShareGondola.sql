CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaSinteticoShareGondola]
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
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per brand, the shelf fronts counted in the shelf share forms (SharedeGondola, 405) of the period:
    -- the brand's fronts, the shelf's total fronts and the share, narrowed by the hierarchy lists.
    SELECT M.Nome AS Marca, SUM(QI.FrenteProduto) AS Frentes, SUM(QI.TotalFrente) AS TotalFrentes,
           CASE WHEN SUM(QI.TotalFrente) = 0 THEN 0 ELSE SUM(QI.FrenteProduto) * 100 / SUM(QI.TotalFrente) END AS Share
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
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.IdTipoFormulario = 405
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretor AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    GROUP BY M.Nome
    ORDER BY M.Nome
END
