CREATE PROCEDURE [dbo].[SelectMetaRealCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The user's store visits of the period, per day (dd/MM/yyyy) and store: those planned in the
    -- user's agenda (Previsto), done or not (Realizado: the user checked in there that day), and
    -- those done without being planned.
    SELECT CONVERT(VARCHAR(10), V.Dia, 103) AS DataReferencia, C.Nome AS Cliente,
           CAST(MAX(V.Previsto) AS BIT) AS Previsto, CAST(MAX(V.Realizado) AS BIT) AS Realizado
    FROM (SELECT CAST(AG.DataReferencia AS DATE) AS Dia, UC.IdCliente, 1 AS Previsto, 0 AS Realizado
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          WHERE AG.IdUsuario = @IdUsuario AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
          UNION ALL
          SELECT CAST(AC.CheckIn AS DATE), AC.IdCliente, 0, 1
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.Ativo = 1
            AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    GROUP BY V.Dia, C.Id, C.Nome
    ORDER BY V.Dia, C.Nome
END
