CREATE PROCEDURE [dbo].[SelectRetornaIdProcesso]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the process received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[Processo] R WHERE R.GUID = @guid ORDER BY R.Id
END
