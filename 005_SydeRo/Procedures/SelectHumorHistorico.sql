CREATE PROCEDURE [dbo].[SelectHumorHistorico]
    @IdUsuario INT
AS
BEGIN
    -- The user's active moods, newest first, with the mood's name, the date (dd/mm/yyyy) and time (hh:mm).
    SELECT U.Nome AS Usuario, H.IdTipoHumor, V.Nome AS TipoHumor, H.Observacao,
           CONVERT(VARCHAR(10), H.DataInclusao, 103) AS Data, CONVERT(VARCHAR(5), H.DataInclusao, 108) AS Hora
    FROM [dbo].[Humor] H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = H.IdTipoHumor
    WHERE H.IdUsuario = @IdUsuario
      AND H.Ativo = 1
    ORDER BY H.DataInclusao DESC, H.Id DESC
END
