CREATE PROCEDURE [dbo].[SelectExisteClienteProspeccao]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a prospected client with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ClienteProspeccao] P WHERE P.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
