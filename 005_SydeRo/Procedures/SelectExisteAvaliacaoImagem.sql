CREATE PROCEDURE [dbo].[SelectExisteAvaliacaoImagem]
    @guid NVARCHAR(100),
    @guidPai NVARCHAR(100)
AS
BEGIN
    -- Whether this photo (GUID) of the evaluation @guidPai was already received.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoImagem] I WHERE I.GUID = @guid AND I.GUIDAvaliacao = @guidPai) THEN 1 ELSE 0 END AS BIT)
END
