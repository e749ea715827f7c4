CREATE PROCEDURE [dbo].[SelectRetornaIdRotaResposta]
    @guid NVARCHAR(100),
    @IdTipo INT
AS
BEGIN
    -- The id of the route answer of this route type received with this GUID (no row: none).
    SELECT TOP 1 R.Id FROM [dbo].[RotaResposta] R WHERE R.GUID = @guid AND R.IdTipoRota = @IdTipo ORDER BY R.Id
END
