CREATE PROCEDURE [dbo].[SelectExisteAtividadeImagem]
    @guid NVARCHAR(100),
    @guidPai NVARCHAR(100)
AS
BEGIN
    -- Whether a photo with this GUID of the activity with GUID @guidPai was already received (the app
    -- may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AtividadeImagem] R WHERE R.GUID = @guid AND R.GUIDAtividade = @guidPai) THEN 1 ELSE 0 END AS BIT)
END
