CREATE PROCEDURE [dbo].[SelectPrecoProdutoLoja]
    @IdEmpresa INT,
    @IdFormulario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per product priced in the form's answers of the company's evaluations done in the period
    -- (by product name): the average price, the prices within the product's range (OK), above
    -- and below it, and the share (%) of all the priced items that were within range.
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by the store's
    -- bandeira's rede, the store and the user.
    SELECT P.Produto, CAST(CAST(P.Media AS DECIMAL(18, 2)) AS VARCHAR(20)) AS MediaPreco, P.OK, P.Acima, P.Abaixo,
           CAST(100.0 * P.OK / P.Total AS DECIMAL(18, 2)) AS Aderencia
    FROM (SELECT PR.Id, PR.Nome AS Produto, AVG(I.ValorItem) AS Media,
                 SUM(CASE WHEN I.ValorItem BETWEEN I.ValorMinimo AND I.ValorMaximo THEN 1 ELSE 0 END) AS OK,
                 SUM(CASE WHEN I.ValorItem > I.ValorMaximo THEN 1 ELSE 0 END) AS Acima,
                 SUM(CASE WHEN I.ValorItem < I.ValorMinimo THEN 1 ELSE 0 END) AS Abaixo,
                 SUM(COUNT(*)) OVER () AS Total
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
    ORDER BY P.Produto
END
