CREATE PROCEDURE [dbo].[SelectPedido]
    @IdUsuario INT
AS
BEGIN
    -- The active orders the user placed or has an active approval of, newest first, as the app
    -- shows them (one row per item and approval: SelectPedidoPorIdRetorno's columns).
    EXEC [dbo].[SelectPedidoPorIdRetorno] @Id = NULL, @IdUsuario = @IdUsuario
END
