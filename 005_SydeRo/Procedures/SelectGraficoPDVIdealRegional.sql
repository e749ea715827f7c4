CREATE PROCEDURE [dbo].[SelectGraficoPDVIdealRegional]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per regional of the evaluation (Labels, by name): the share (%) of correct answers (Porcentagem)
    -- among the answers (Datas) to the ideal point-of-sale forms (form type PDVIdeal, 409) of the
    -- company's evaluations done in the period. The lists (ids joined by commas, NULL for all) narrow
    -- the evaluations by the executor's cargo, regional, filial and promotor.
    SELECT X.Nome AS Labels, CAST(100.0 * SUM(CASE WHEN Q.Correta = 1 THEN 1 ELSE 0 END) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem,
           CAST(COUNT(*) AS DECIMAL(18, 2)) AS Datas
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Regional] X ON X.Id = A.IdRegional
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND F.IdTipoFormulario = 409
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
    GROUP BY X.Id, X.Nome
    ORDER BY X.Nome, X.Id
END
