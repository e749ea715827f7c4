CREATE PROCEDURE [dbo].[SelectExistePedido]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether an order with this GUID was already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Pedido] P WHERE P.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
