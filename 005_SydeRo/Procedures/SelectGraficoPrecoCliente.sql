CREATE PROCEDURE [dbo].[SelectGraficoPrecoCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdMarca VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Average price (Preço Médio) per marca of the items priced in the sale price forms (form type
    -- PrecoVenda, 403) of the company's evaluations done in the period, by marca name. The lists (ids
    -- joined by commas, NULL for all) narrow them by the evaluation's diretoria, regional, filial and
    -- promotor, the store's bandeira's rede, its bandeira and the store itself, and the product's
    -- brand and the product.
    SELECT M.Nome AS Marca, N'Preço Médio' AS Titulo, CAST(AVG(I.ValorItem) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    INNER JOIN [dbo].[Marca] M ON M.Id = PR.IdMarca
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND I.Ativo = 1
      AND F.IdTipoFormulario = 403
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdMarca IS NULL OR ',' + @IdMarca + ',' LIKE '%,' + CAST(PR.IdMarca AS VARCHAR(10)) + ',%')
      AND (@IdProduto IS NULL OR ',' + @IdProduto + ',' LIKE '%,' + CAST(PR.Id AS VARCHAR(10)) + ',%')
      AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
    GROUP BY M.Id, M.Nome
    ORDER BY M.Nome, M.Id
END
