CREATE PROCEDURE [dbo].[SelectPresencaProdutoLoja]
    @IdEmpresa INT,
    @IdFormulario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per product checked in the form's answers of the company's evaluations done in the period
    -- (by product name), one row for the items where it was present (Presente) and one for those
    -- where it was missing (Falta): their count (Qtde and Valor), the product's items
    -- (TotalRegistro), all the items (Total) and the share (%) of all the items that were present.
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by the store's
    -- bandeira's rede, the store and the user.
    SELECT P.Produto, T.Titulo, CASE WHEN T.Titulo = 'Presente' THEN P.Presentes ELSE P.Registros - P.Presentes END AS Qtde,
           P.Registros AS TotalRegistro, P.Total,
           CAST(CASE WHEN T.Titulo = 'Presente' THEN P.Presentes ELSE P.Registros - P.Presentes END AS DECIMAL(18, 0)) AS Valor,
           CAST(100.0 * P.TotalPresentes / P.Total AS DECIMAL(18, 2)) AS AderenciaTotal
    FROM (SELECT PR.Id, PR.Nome AS Produto, COUNT(*) AS Registros,
                 SUM(CASE WHEN I.ProdutoPresente = 1 THEN 1 ELSE 0 END) AS Presentes,
                 SUM(COUNT(*)) OVER () AS Total,
                 SUM(SUM(CASE WHEN I.ProdutoPresente = 1 THEN 1 ELSE 0 END)) OVER () AS TotalPresentes
          FROM [dbo].[AvaliacaoClienteQuestionario] Q
          INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
          INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
          INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
          INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] I ON I.IdAvaliacaoClienteQuestionario = Q.Id AND I.Ativo = 1
          INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND Q.Ativo = 1
            AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
            AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
            AND F.Id = @IdFormulario
          GROUP BY PR.Id, PR.Nome) P
    CROSS JOIN (SELECT 'Presente' AS Titulo UNION ALL SELECT 'Falta') T
    ORDER BY P.Produto, P.Id, T.Titulo DESC
END
