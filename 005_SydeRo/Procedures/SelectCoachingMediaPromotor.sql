CREATE PROCEDURE [dbo].[SelectCoachingMediaPromotor]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataFim DATETIME,
    @IdCargo INT
AS
BEGIN
    -- The average grade of the company's coachings (evaluations of type Coaching, 901) done in the
    -- period, per person coached (by name). The lists (ids joined by commas, NULL for all) narrow
    -- them by promotor, filial and regional; a cargo above 0 keeps the coached of that cargo.
    SELECT U.Nome AS Avaliado, N'Média' AS Titulo, CAST(AVG(A.Nota) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdAvaliado
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND A.IdTipoAvaliacao = 901
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataFim AS DATE)
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdCargo = 0 OR A.IdCargoAvaliado = @IdCargo)
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome
END
