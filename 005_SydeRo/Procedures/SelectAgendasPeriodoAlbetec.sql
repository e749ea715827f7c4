CREATE PROCEDURE [dbo].[SelectAgendasPeriodoAlbetec]
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One row: the store visits planned in the period, those done (the agenda's user checked in
    -- at that store that day) and their share ('50.00%'). The lists (ids joined by commas, NULL for
    -- all) narrow them by the user's diretoria, regional, filial and cargo, by the store, its
    -- bandeira and the bandeira's rede, and by the user.
    SELECT CAST(COUNT(*) AS VARCHAR(20)) AS Visitas, CAST(ISNULL(SUM(P.Realizada), 0) AS VARCHAR(20)) AS Realizadas,
           CAST(CAST(ISNULL(100.0 * SUM(P.Realizada) / NULLIF(COUNT(*), 0), 0) AS DECIMAL(18, 2)) AS VARCHAR(20)) + '%' AS Porcentagem
    FROM (SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                  AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
      INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
      LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
          WHERE U.IdEmpresa = @IdEmpresa
      AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = AG.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
        AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] UD WHERE UD.IdUsuario = AG.IdUsuario AND UD.Ativo = 1
                                             AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(UD.IdDiretoria AS VARCHAR(10)) + ',%'))
        AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] UR WHERE UR.IdUsuario = AG.IdUsuario AND UR.Ativo = 1
                                            AND ',' + @IdRegional + ',' LIKE '%,' + CAST(UR.IdRegional AS VARCHAR(10)) + ',%'))
        AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] UCG WHERE UCG.IdUsuario = AG.IdUsuario AND UCG.Ativo = 1
                                         AND ',' + @IdCargo + ',' LIKE '%,' + CAST(UCG.IdCargo AS VARCHAR(10)) + ',%'))
        AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
        AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
        AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')) P
END
