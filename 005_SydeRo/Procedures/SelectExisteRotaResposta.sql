CREATE PROCEDURE [dbo].[SelectExisteRotaResposta]
    @guid NVARCHAR(100),
    @IdTipo INT
AS
BEGIN
    -- Whether a route answer of this route type with this GUID was already received (the app may
    -- send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RotaResposta] R WHERE R.GUID = @guid AND R.IdTipoRota = @IdTipo) THEN 1 ELSE 0 END AS BIT)
END
