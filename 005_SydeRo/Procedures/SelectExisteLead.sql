CREATE PROCEDURE [dbo].[SelectExisteLead]
    @GUID NVARCHAR(100)
AS
BEGIN
    -- Whether a lead was already sent with this GUID.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Lead] L WHERE L.GUID = @GUID) THEN 1 ELSE 0 END AS BIT)
END
