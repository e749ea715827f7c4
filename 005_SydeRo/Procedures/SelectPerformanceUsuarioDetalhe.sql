CREATE PROCEDURE [dbo].[SelectPerformanceUsuarioDetalhe]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The stores of the company's user on the day, planned in the agenda or visited, by name:
    -- the first check-in and last check-out (hh:mm) and one row per evaluation made there, its kind
    -- (Titulo) and grade (Indicador); a planned store not visited has one row and no grade.
    DECLARE @Dia DATE = CAST(@DataReferencia AS DATE)
    SELECT U.Id AS IdUsuario, U.Nome, C.Id AS IdCliente, C.Nome AS Cliente,
           CONVERT(VARCHAR(5), MIN(V.CheckIn) OVER (PARTITION BY C.Id), 108) AS CheckIn,
           CONVERT(VARCHAR(5), MAX(V.CheckOut) OVER (PARTITION BY C.Id), 108) AS CheckOut,
           V.Titulo, V.Indicador
    FROM (SELECT UC.IdCliente, NULL AS CheckIn, NULL AS CheckOut, NULL AS Titulo, NULL AS Indicador
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          WHERE AG.IdUsuario = @IdUsuario AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia
            AND NOT EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                            WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1 AND AC.Ativo = 1 AND AC.IdCliente = UC.IdCliente AND CAST(AC.CheckIn AS DATE) = @Dia)
          UNION ALL
          SELECT AC.IdCliente, AC.CheckIn, AC.CheckOut, T.Nome, CAST(A.Nota AS VARCHAR(20))
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          LEFT JOIN [dbo].[Valor] T ON T.Id = A.IdTipoAvaliacao
          WHERE A.IdExecutor = @IdUsuario AND A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND AC.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia) V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = @IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa
    ORDER BY C.Nome, C.Id, V.CheckIn
END
