CREATE PROCEDURE [dbo].[SelectPesquisaPorIndicador]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdTipoIndicador INT
AS
BEGIN
    -- The answers of the indicator type in the company's surveys (evaluations of type Pesquisa,
    -- 902) done in the period, counted per question (by name); the filial list (ids joined by
    -- commas, NULL for all) narrows them by the evaluation's filial.
    SELECT QU.Nome, TI.Nome AS Titulo, CAST(COUNT(*) AS DECIMAL(18, 0)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[TipoIndicador] TI ON TI.Id = Q.IdTipoIndicador
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND A.IdTipoAvaliacao = 902
      AND Q.Ativo = 1
      AND Q.IdTipoIndicador = @IdTipoIndicador
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
    GROUP BY QU.Id, QU.Nome, TI.Nome
    ORDER BY QU.Nome
END
