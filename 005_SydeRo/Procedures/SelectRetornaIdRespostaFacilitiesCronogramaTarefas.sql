CREATE PROCEDURE [dbo].[SelectRetornaIdRespostaFacilitiesCronogramaTarefas]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the answer to a facilities schedule's task received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.GUID = @guid ORDER BY R.Id
END
