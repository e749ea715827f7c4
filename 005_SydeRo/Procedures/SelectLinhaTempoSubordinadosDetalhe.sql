CREATE PROCEDURE [dbo].[SelectLinhaTempoSubordinadosDetalhe]
    @IdUsuario INT,
    @Data DATETIME
AS
BEGIN
    -- The user's check-ins at clients on the day of @Data, in time order: the client, the
    -- evaluation's feature type, the check-in type (2603), its place, network and battery.
    SELECT C.Nome AS Cliente, A.IdTipoAvaliacao AS Funcionalidade, 2603 AS IdTipoLinhaTempo, V.Nome AS TipoLinhaTempo,
           AC.LatitudeIn AS Latitude, AC.LongitudeIn AS Longitude, AC.RedeIn AS StatusRede, AC.BateriaIn AS StatusBateria
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Valor] V ON V.Id = 2603
    WHERE A.IdExecutor = @IdUsuario
      AND A.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) = CAST(@Data AS DATE)
    ORDER BY AC.CheckIn
END
