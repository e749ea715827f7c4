CREATE PROCEDURE [dbo].[SelectExisteDocumentoAssinatura]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a signature with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[DocumentoAssinatura] D WHERE D.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
