CREATE PROCEDURE [dbo].[SelectExisteRelogioPonto]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a time-clock punch with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RelogioPonto] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
