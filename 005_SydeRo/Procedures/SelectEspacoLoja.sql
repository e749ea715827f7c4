CREATE PROCEDURE [dbo].[SelectEspacoLoja]
    @IdEmpresa INT,
    @IdQuestionario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The answers to the question (the space checked) in the company's evaluations done in the
    -- period: one row for the correct ones (Correta 1) and one for the others (Correta 0), with
    -- their count and share (%) of the question's answers.
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by the store's
    -- bandeira's rede, the store and the user.
    SELECT QU.Nome AS Espaco, SUM(CASE WHEN Q.Correta = K.Correta THEN 1 ELSE 0 END) AS Qtde,
           CAST(100.0 * SUM(CASE WHEN Q.Correta = K.Correta THEN 1 ELSE 0 END) / COUNT(*) AS DECIMAL(18, 2)) AS Aderencia, K.Correta
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    CROSS JOIN (SELECT 1 AS Correta UNION ALL SELECT 0) K
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND QU.Id = @IdQuestionario
    GROUP BY QU.Id, QU.Nome, K.Correta
    ORDER BY QU.Nome, QU.Id, K.Correta DESC
END
