CREATE PROCEDURE [dbo].[SelectPainelPontoSetor_V2]
    @IdEmpresa INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataReferencia DATETIME
AS
BEGIN
    -- The clock panel by store (sector) of the day of @DataReferencia: per active store of the
    -- company and active user with it in his portfolio, by store and user name, the store's number
    -- of such users, the day (dd/MM/yyyy), the user's planned shift of that weekday (hh:mi - hh:mi),
    -- whether he started it (a shift-start clock note of the day: Sim/Não) and when, whether that
    -- note has a position (AderenciaGPS 1/0) and whether it was on time (no later than the planned
    -- start). The lists (ids joined by commas, NULL or empty: all) narrow users and stores.
    SELECT X.IdUsuario, X.NomeUsuario, X.Cliente, X.IdCliente, X.QtdeUsuarioCliente, X.DataReferencia, X.Turno,
           CASE WHEN X.HoraApontamento IS NULL THEN 'Não' ELSE 'Sim' END AS IniciouTurno,
           X.AderenciaGPS,
           CASE WHEN X.HoraApontamento IS NULL THEN '' WHEN X.HoraInicio IS NULL OR X.HoraApontamento <= X.HoraInicio THEN 'No horário' ELSE 'Atrasado' END AS AderenciaTurno,
           ISNULL(X.HoraApontamento, '--:--') AS HoraApontamento
    FROM (SELECT U.Id AS IdUsuario, U.Nome AS NomeUsuario, C.Nome AS Cliente, C.Id AS IdCliente,
                 (SELECT COUNT(*) FROM [dbo].[UsuarioCliente] Q INNER JOIN [dbo].[Usuario] QU ON QU.Id = Q.IdUsuario AND QU.Ativo = 1
                  WHERE Q.IdCliente = C.Id AND Q.Ativo = 1) AS QtdeUsuarioCliente,
                 CONVERT(VARCHAR(10), @DataReferencia, 103) AS DataReferencia,
                 CH.HoraInicio, CASE WHEN CH.HoraInicio IS NULL THEN '' ELSE CH.HoraInicio + ' - ' + CH.HoraTermino END AS Turno,
                 LI.Hora AS HoraApontamento,
                 CASE WHEN ISNULL(LI.Latitude, 0) <> 0 OR ISNULL(LI.Longitude, 0) <> 0 THEN 1 ELSE 0 END AS AderenciaGPS
          FROM [dbo].[UsuarioCliente] UC
          INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario AND U.Ativo = 1
          INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente AND C.Ativo = 1
          OUTER APPLY (SELECT TOP 1 H.HoraInicio, H.HoraTermino FROM [dbo].[UsuarioCargaHoraria] H
                       WHERE H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DiaSemana = DATEPART(WEEKDAY, @DataReferencia)
                       ORDER BY H.HoraInicio) CH
          OUTER APPLY (SELECT TOP 1 L.Hora, L.Latitude, L.Longitude FROM [dbo].[Deslocamento] D
                       INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
                       WHERE D.IdUsuario = U.Id AND D.Ativo = 1 AND D.DataReferencia = CONVERT(VARCHAR(8), @DataReferencia, 112)
                         AND L.IdTipoApontamento = 3400 AND L.IdTipoLocalIntermediario = 3500
                       ORDER BY L.Hora, L.Id) LI
          WHERE UC.Ativo = 1 AND C.IdEmpresa = @IdEmpresa
            AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
            AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)) X
    ORDER BY X.Cliente, X.IdCliente, X.NomeUsuario, X.IdUsuario
END
