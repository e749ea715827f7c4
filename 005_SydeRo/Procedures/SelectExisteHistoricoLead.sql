CREATE PROCEDURE [dbo].[SelectExisteHistoricoLead]
    @GUID NVARCHAR(100)
AS
BEGIN
    -- Whether a lead activity with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[HistoricoLead] H WHERE H.GUID = @GUID) THEN 1 ELSE 0 END AS BIT)
END
