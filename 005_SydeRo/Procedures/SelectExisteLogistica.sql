CREATE PROCEDURE [dbo].[SelectExisteLogistica]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a logistics visit with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Logistica] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
