CREATE PROCEDURE [dbo].[SelectLinhaTempoSubordinados]
    @IdUsuario INT,
    @ProximoRegistro INT
AS
BEGIN
    -- One page of ten of the days on which the user's current subordinates checked in at a
    -- client, newest first, from row @ProximoRegistro (0 is the first): per subordinate and day,
    -- the name, current role and the place of the day's last check-in.
    SELECT V.Nome AS TipoLinhaTempo, D.IdUsuario, U.Nome AS Usuario, CA.Nome AS Cargo,
           AC.LatitudeIn AS Latitude, AC.LongitudeIn AS Longitude, D.Data
    FROM (SELECT A.IdExecutor AS IdUsuario, CAST(AC1.CheckIn AS DATE) AS Data, MAX(AC1.Id) AS IdAvaliacaoCliente
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoCliente] AC1 ON AC1.IdAvaliacao = A.Id AND AC1.Ativo = 1
          INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = A.IdExecutor AND H.Ativo = 1 AND H.DataFim IS NULL
          WHERE H.IdSuperior = @IdUsuario AND A.Ativo = 1
          GROUP BY A.IdExecutor, CAST(AC1.CheckIn AS DATE)) D
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = D.IdAvaliacaoCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UC.IdCargo
    LEFT JOIN [dbo].[Valor] V ON V.Id = 2603
    ORDER BY D.Data DESC, U.Nome
    OFFSET @ProximoRegistro ROWS FETCH NEXT 10 ROWS ONLY
END
