CREATE PROCEDURE [dbo].[SelectUsuarioEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active users, as SelectTodosUsuario lists them.
    EXEC [dbo].[SelectTodosUsuario] @IdEmpresa
END
