CREATE PROCEDURE [dbo].[SelectCoachingIndicadorClientes]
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
    -- One row: the store visits of the company's coachings (evaluations of type Coaching, 901)
    -- done in the period, those whose check-in was inside the store's radius (location status
    -- Aderente, 2000), the others, and the share of the first ('50.00%').
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by their diretoria,
    -- regional, filial, diretor, gerentes, supervisor and promotor.
    SELECT ISNULL(SUM(CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 1 ELSE 0 END), 0) AS TotalAderente,
           ISNULL(SUM(CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 0 ELSE 1 END), 0) AS TotalNaoAderente,
           COUNT(*) AS Total,
           CAST(CAST(ISNULL(100.0 * SUM(CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 1 ELSE 0 END) / NULLIF(COUNT(*), 0), 0) AS DECIMAL(18, 2)) AS VARCHAR(20)) + '%' AS Aderencia
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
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
      AND A.IdTipoAvaliacao = 901
      AND AC.Ativo = 1
END
