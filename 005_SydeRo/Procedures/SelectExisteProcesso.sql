CREATE PROCEDURE [dbo].[SelectExisteProcesso]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a process with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Processo] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
