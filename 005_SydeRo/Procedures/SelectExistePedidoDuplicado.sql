CREATE PROCEDURE [dbo].[SelectExistePedidoDuplicado]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether more than one active order holds this GUID (two sends of one order saved at once).
    SELECT CAST(CASE WHEN (SELECT COUNT(*) FROM [dbo].[Pedido] P WHERE P.GUID = @guid AND P.Ativo = 1) > 1 THEN 1 ELSE 0 END AS BIT)
END
