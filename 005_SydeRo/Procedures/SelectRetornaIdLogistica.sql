CREATE PROCEDURE [dbo].[SelectRetornaIdLogistica]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the logistics visit received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[Logistica] R WHERE R.GUID = @guid ORDER BY R.Id
END
