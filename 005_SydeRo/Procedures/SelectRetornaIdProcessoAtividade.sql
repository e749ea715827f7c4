CREATE PROCEDURE [dbo].[SelectRetornaIdProcessoAtividade]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the activity done in a process received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[ProcessoAtividade] R WHERE R.GUID = @guid ORDER BY R.Id
END
