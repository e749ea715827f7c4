CREATE PROCEDURE [dbo].[SelectExisteMetodologiaLeitura]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether a methodology reading with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[MetodologiaLeitura] M WHERE M.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
