CREATE PROCEDURE [dbo].[SelectRetornaIdSolicitacaoMaterial]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the material request received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[SolicitacaoMaterial] R WHERE R.GUID = @guid ORDER BY R.Id
END
