CREATE PROCEDURE [dbo].[SelectUsuarioPorEmpresa]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active users, as SelectTodosUsuario lists them.
    EXEC [dbo].[SelectTodosUsuario] @IdEmpresa
END
