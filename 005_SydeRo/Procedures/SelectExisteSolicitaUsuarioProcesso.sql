CREATE PROCEDURE [dbo].[SelectExisteSolicitaUsuarioProcesso]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a request for a user on a process with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[SolicitaUsuarioProcesso] R WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
