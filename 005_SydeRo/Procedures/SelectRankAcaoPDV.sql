CREATE PROCEDURE [dbo].[SelectRankAcaoPDV]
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
    -- Ranking of the point-of-sale actions (the displays answered in the forms of type AcaoPDV,
    -- 407) of the company's evaluations done in the period, most frequent first.
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by their diretoria,
    -- regional, filial, diretor, gerentes, supervisor and promotor.
    SELECT D.Nome AS Nome, CAST(NULL AS VARCHAR(20)) AS CorAderencia, COUNT(*) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[DivulgacaoProduto] D ON D.Id = I.IdDivulgacaoProduto
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdDiretor IS NULL OR ',' + @IdDiretor + ',' LIKE '%,' + CAST(A.IdDiretor AS VARCHAR(10)) + ',%')
      AND (@IdGerenteRegional IS NULL OR ',' + @IdGerenteRegional + ',' LIKE '%,' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',%')
      AND (@IdGerenteFilial IS NULL OR ',' + @IdGerenteFilial + ',' LIKE '%,' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',%')
      AND (@IdSupervisor IS NULL OR ',' + @IdSupervisor + ',' LIKE '%,' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND F.IdTipoFormulario = 407
      AND I.Ativo = 1
    GROUP BY D.Id, D.Nome
    ORDER BY COUNT(*) DESC, D.Nome
END
