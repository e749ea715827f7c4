CREATE PROCEDURE [dbo].[SelectHumor]
    @IdUsuario INT
AS
BEGIN
    -- Whether the user already told their mood today (the question itself is not stored).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Humor] H WHERE H.IdUsuario = @IdUsuario AND H.Ativo = 1
                                  AND CAST(H.DataInclusao AS DATE) = CAST(GETDATE() AS DATE)) THEN 1 ELSE 0 END AS BIT) AS Respodido
END
