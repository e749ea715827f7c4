CREATE PROCEDURE [dbo].[SelectExisteProdutoLeadArquivo]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a lead product file with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ProdutoLeadArquivo] A WHERE A.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
