CREATE PROCEDURE [dbo].[SelectRetornaIdRelogioPonto]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the time-clock punch received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[RelogioPonto] R WHERE R.GUID = @guid ORDER BY R.Id
END
