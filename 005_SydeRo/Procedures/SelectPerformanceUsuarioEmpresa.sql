CREATE PROCEDURE [dbo].[SelectPerformanceUsuarioEmpresa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME,
    @IdSuperior INT = NULL
AS
BEGIN
    -- The company's user (or, when @IdSuperior is given, each current subordinate of @IdSuperior
    -- in the company) on the day: the stores planned in the agenda (Previsto) and those checked in
    -- (Realizado) as indicators, Performance when every planned store was visited, CheckInPendente
    -- when a planned store still lacks its check-in, with the current role's type.
    DECLARE @Dia DATE = CAST(@DataReferencia AS DATE)
    SELECT U.Id, U.Nome, U.Imagem,
           (SELECT COUNT(DISTINCT UC.IdCliente) FROM [dbo].[Agenda] AG
            INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
            INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS Previsto,
           (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
            WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia) AS Realizado,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Agenda] AG
                                  INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                                  INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
                                  WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia
                                    AND NOT EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                                    WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.Ativo = 1 AND AC.IdCliente = UC.IdCliente
                                                      AND CAST(AC.CheckIn AS DATE) = @Dia)) THEN 1 ELSE 0 END AS BIT) AS CheckInPendente,
           ISNULL((SELECT TOP 1 C.IdTipoCargo FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
                   WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC), 0) AS IdTipoCargo
    INTO #Usuario
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND ((@IdSuperior IS NULL AND U.Id = @IdUsuario)
           OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = U.Id AND H.IdSuperior = @IdSuperior AND H.Ativo = 1 AND H.DataFim IS NULL))

    SELECT U.Id AS IdUsuario, U.Nome, U.Imagem, CAST(@Dia AS DATETIME) AS Data, CAST(CASE WHEN U.Realizado >= U.Previsto THEN 1 ELSE 0 END AS BIT) AS Performance,
           U.CheckInPendente, U.IdTipoCargo, T.Indicador, CASE WHEN T.Ordem = 1 THEN U.Previsto ELSE U.Realizado END AS Valor, T.Ordem
    FROM #Usuario U
    CROSS JOIN (SELECT 'Previsto' AS Indicador, 1 AS Ordem UNION ALL SELECT 'Realizado', 2) T
    ORDER BY U.Nome, U.Id, T.Ordem
END
