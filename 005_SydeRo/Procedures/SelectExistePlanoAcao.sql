CREATE PROCEDURE [dbo].[SelectExistePlanoAcao]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether an action plan with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[PlanoAcao] P WHERE P.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
