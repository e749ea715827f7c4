CREATE PROCEDURE [dbo].[SelectAgendasPermanenciaLojaEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Average time in store (minutes from check-in to check-out) of the visits of the company's
    -- users, per day of the period (dd/MM/yyyy).
    SELECT CONVERT(VARCHAR(10), CAST(AC.CheckIn AS DATE), 103) AS DataReferencia, N'Permanência' AS Titulo,
           CAST(AVG(1.0 * DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut)) AS DECIMAL(18, 2)) AS Valor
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
