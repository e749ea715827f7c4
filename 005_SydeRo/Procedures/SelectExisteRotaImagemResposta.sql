CREATE PROCEDURE [dbo].[SelectExisteRotaImagemResposta]
    @guid NVARCHAR(100),
    @guidPai NVARCHAR(100)
AS
BEGIN
    -- Whether a photo with this GUID of the route with GUID @guidPai was already received (the app
    -- may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RotaImagemResposta] R WHERE R.GUID = @guid AND R.GUIDRota = @guidPai) THEN 1 ELSE 0 END AS BIT)
END
