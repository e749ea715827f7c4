CREATE PROCEDURE [dbo].[SelectExisteLeadArquivo]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a lead file with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[LeadArquivo] A WHERE A.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
