CREATE PROCEDURE [dbo].[SelectIndicadorISStatusCheckIn]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's store visits done in the period, in route (StatusCheckIn 'DentroRota': the store
    -- was in the executor's agenda of that day) and out of route ('ForaRota'), counted (Qtde). The
    -- lists (ids joined by commas, NULL for all) narrow the visits by store, the executor's cargo and
    -- the executor.
    SELECT P.StatusCheckIn, COUNT(*) AS Qtde
    FROM (SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Agenda] AG
                                   INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                                   INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
                                   WHERE AG.IdUsuario = A.IdExecutor AND AG.Ativo = 1 AND UC.IdCliente = AC.IdCliente
                                     AND CAST(AG.DataReferencia AS DATE) = CAST(AC.CheckIn AS DATE)) THEN 'DentroRota' ELSE 'ForaRota' END AS StatusCheckIn
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdEmpresa = @IdEmpresa
            AND A.Ativo = 1
            AND AC.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(AC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
            AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) P
    GROUP BY P.StatusCheckIn
END
