CREATE PROCEDURE [dbo].[SelectExisteChamadoAnexo]
    @guid NVARCHAR(100),
    @guidPai NVARCHAR(100)
AS
BEGIN
    -- Whether this attachment (GUID) of the ticket @guidPai was already received.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ChamadoAnexo] A WHERE A.GUID = @guid AND A.GUIDChamado = @guidPai) THEN 1 ELSE 0 END AS BIT)
END
