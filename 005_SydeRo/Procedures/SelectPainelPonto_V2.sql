CREATE PROCEDURE [dbo].[SelectPainelPonto_V2]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @CaminhoImagem VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The clock panel of the day of @Data: each clock note (stop of the day's trip) of the company's
    -- active users, by user name and time, with the user's image under @CaminhoImagem, the note and
    -- the place kinds, whether it has a position (GPS) and its coordinates; the lists (ids joined by
    -- commas, NULL or empty: all) narrow the users by id and current cargo. @IdUsuario is the user
    -- asking.
    SELECT U.Nome, ISNULL(@CaminhoImagem, '') + U.Imagem AS Imagem, L.Hora, TA.Nome AS TipoApontamento, TL.Nome AS TipoLocalIntermediario,
           CASE WHEN ISNULL(L.Latitude, 0) <> 0 OR ISNULL(L.Longitude, 0) <> 0 THEN 'Sim' ELSE 'Não' END AS GPS,
           ISNULL(L.Latitude, 0) AS Latitude, ISNULL(L.Longitude, 0) AS Longitude
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1 AND D.Ativo = 1
      AND D.DataReferencia = CONVERT(VARCHAR(8), @Data, 112)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
    ORDER BY U.Nome, U.Id, L.Hora, L.Id
END
