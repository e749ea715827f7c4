CREATE PROCEDURE [dbo].[SelectGraficoEstoqueFilial]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdMarca VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Physical stock (Estoque) per filial: the sum of the stock counted in the stock forms (form type
    -- EstoqueFisico, 423) of the company's evaluations done in the period, by filial name. The lists
    -- (ids joined by commas, NULL for all) narrow them by the evaluation's diretoria, regional, filial
    -- and promotor, the store's bandeira's rede, and the product's brand and the product.
    SELECT FI.Nome AS Filial, 'Estoque' AS Titulo, CAST(SUM(I.EstoqueFisico) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    INNER JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND I.Ativo = 1
      AND F.IdTipoFormulario = 423
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdMarca IS NULL OR ',' + @IdMarca + ',' LIKE '%,' + CAST(PR.IdMarca AS VARCHAR(10)) + ',%')
      AND (@IdProduto IS NULL OR ',' + @IdProduto + ',' LIKE '%,' + CAST(PR.Id AS VARCHAR(10)) + ',%')
    GROUP BY FI.Id, FI.Nome
    ORDER BY FI.Nome, FI.Id
END
