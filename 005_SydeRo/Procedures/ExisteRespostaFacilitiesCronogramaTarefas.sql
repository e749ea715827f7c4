CREATE PROCEDURE [dbo].[ExisteRespostaFacilitiesCronogramaTarefas]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether an answer to a facilities schedule's task with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
