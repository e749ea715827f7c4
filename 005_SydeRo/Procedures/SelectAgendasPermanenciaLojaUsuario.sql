CREATE PROCEDURE [dbo].[SelectAgendasPermanenciaLojaUsuario]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Average time in store (minutes from check-in to check-out) per user and day of the period:
    -- one row per user with visits and per day with visits (dd/MM/yyyy), 0 where the user made no
    -- visit that day, so that every user's series covers every day.
    SELECT CONVERT(VARCHAR(10), D.Dia, 103) AS DataReferencia, S.Nome AS Titulo,
           CAST(ISNULL((SELECT AVG(1.0 * DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut))
                        FROM [dbo].[AvaliacaoCliente] AC
                        INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                        WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.Ativo = 1
                          AND A.IdExecutor = S.Id AND CAST(AC.CheckIn AS DATE) = D.Dia), 0) AS DECIMAL(18, 2)) AS Valor
    FROM (SELECT DISTINCT CAST(AC.CheckIn AS DATE) AS Dia
          FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = A.IdExecutor AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))) D
    CROSS JOIN (SELECT DISTINCT U.Id, U.Nome
          FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
      INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
          WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = A.IdExecutor AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))) S
    ORDER BY S.Nome, S.Id, D.Dia
END
