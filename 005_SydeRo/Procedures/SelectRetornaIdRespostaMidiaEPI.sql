CREATE PROCEDURE [dbo].[SelectRetornaIdRespostaMidiaEPI]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the answer to a PPE media received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[RespostaMidiaEPI] R WHERE R.GUID = @guid ORDER BY R.Id
END
