CREATE PROCEDURE [dbo].[SelectIndicadorISPresencialRemoto]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's store visits done in the period, in person (Nome 'Presencial': the check-in was
    -- within the store's radius, location status Aderente 2000) and remote ('Remoto': any other check-
    -- in), counted (Qtde). The lists (ids joined by commas, NULL for all) narrow the visits by store,
    -- the executor's cargo and the executor.
    SELECT CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 'Presencial' ELSE 'Remoto' END AS Nome, COUNT(*) AS Qtde
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY CASE WHEN AC.IdTipoStatusLocalizacaoIn = 2000 THEN 'Presencial' ELSE 'Remoto' END
END
