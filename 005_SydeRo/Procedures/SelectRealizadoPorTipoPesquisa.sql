CREATE PROCEDURE [dbo].[SelectRealizadoPorTipoPesquisa]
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
    -- Per form answered in the company's surveys (evaluations of type Pesquisa, 902) done in the
    -- period, by form name: the surveys that answered it (Valor), all the period's surveys
    -- (Total) and the share of the first (%).
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by their diretoria,
    -- regional, filial, diretor, gerentes, supervisor and promotor.
    SELECT COUNT(DISTINCT A.Id) AS Valor, T.Total, CAST(100 * COUNT(DISTINCT A.Id) / T.Total AS INT) AS Porcentagem,
           F.Nome AS Formulario, F.IdTipoFormulario
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    CROSS JOIN (SELECT COUNT(*) AS Total
                FROM [dbo].[Avaliacao] A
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
                  AND A.IdTipoAvaliacao = 902) T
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
      AND A.IdTipoAvaliacao = 902
      AND Q.Ativo = 1
    GROUP BY F.Id, F.Nome, F.IdTipoFormulario, T.Total
    ORDER BY F.Nome
END
