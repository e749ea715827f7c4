CREATE PROCEDURE [dbo].[SelectAgendasPeriodoEmpresa]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One row: the store visits planned in the period, those done (the agenda's user checked in
    -- at that store that day) and their share ('50.00%'); the lists narrow them by the user.
    SELECT CAST(COUNT(*) AS VARCHAR(20)) AS Visitas, CAST(ISNULL(SUM(P.Realizada), 0) AS VARCHAR(20)) AS Realizadas,
           CAST(CAST(ISNULL(100.0 * SUM(P.Realizada) / NULLIF(COUNT(*), 0), 0) AS DECIMAL(18, 2)) AS VARCHAR(20)) + '%' AS Porcentagem
    FROM (SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                  AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          WHERE U.IdEmpresa = @IdEmpresa
      AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = AG.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))) P
END
