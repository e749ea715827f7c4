CREATE PROCEDURE [dbo].[SelectExisteChamado]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a support ticket with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Chamado] C WHERE C.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
