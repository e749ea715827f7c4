CREATE PROCEDURE [dbo].[SelectGraficoSharePeriodo]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo INT
AS
BEGIN
    -- Shelf share per month of the period (MM/yyyy) in the share forms (form type SharedeGondola,
    -- 405) of the company's evaluations: the fronts of the items over the shelf's total fronts, in
    -- %. The lists (ids joined by commas, NULL for all) narrow them by promotor and filial; a cargo
    -- above 0 keeps the evaluations done by that cargo.
    SELECT RIGHT('0' + CAST(MONTH(A.DataRealizacao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(A.DataRealizacao) AS VARCHAR(4)) AS Mes,
           'Share' AS Titulo, CAST(100.0 * SUM(I.FrenteProduto) / NULLIF(SUM(I.TotalFrente), 0) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND I.Ativo = 1
      AND F.IdTipoFormulario = 405
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdCargo = 0 OR A.IdCargoExecutor = @IdCargo)
    GROUP BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
    ORDER BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
END
