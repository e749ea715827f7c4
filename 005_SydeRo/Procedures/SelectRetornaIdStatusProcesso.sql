CREATE PROCEDURE [dbo].[SelectRetornaIdStatusProcesso]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The status of the process received with this GUID (no row: none).
    SELECT TOP 1 R.IdStatusProcesso FROM [dbo].[Processo] R WHERE R.GUID = @guid ORDER BY R.Id
END
