CREATE PROCEDURE [dbo].[SelectRetornaIdPedido]
    @guid NVARCHAR(100)
AS
BEGIN
    -- The id of the order received with this GUID, the first one (no row: none).
    SELECT TOP 1 P.Id FROM [dbo].[Pedido] P WHERE P.GUID = @guid ORDER BY P.Id
END
