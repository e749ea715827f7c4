CREATE PROCEDURE [dbo].[SelectExisteRespostaMidiaEPI]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether an answer to a PPE media with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaMidiaEPI] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
