CREATE PROCEDURE [dbo].[SelectExisteJustificativaImagem]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a justification photo with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AgendaJustificativaImagem] I WHERE I.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
