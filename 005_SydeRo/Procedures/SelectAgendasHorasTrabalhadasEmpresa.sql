CREATE PROCEDURE [dbo].[SelectAgendasHorasTrabalhadasEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Hours spent in stores per day of the period: the time from check-in to check-out of the
    -- visits of the company's users, summed per day (dd/MM/yyyy).
    SELECT CONVERT(VARCHAR(10), CAST(AC.CheckIn AS DATE), 103) AS DataReferencia, 'Horas' AS Titulo,
           CAST(SUM(DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut)) / 60.0 AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = A.IdExecutor AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY CAST(AC.CheckIn AS DATE)
    ORDER BY CAST(AC.CheckIn AS DATE)
END
