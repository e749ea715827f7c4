CREATE PROCEDURE [dbo].[SelectMetodoEstrutura]
    @IdUsuario INT
AS
BEGIN
    -- The methods of the user's structure: the model links no method to a structure
    -- (MetodoEstrutura holds no columns), so the same list as SelectMetodo.
    EXEC [dbo].[SelectMetodo] @IdUsuario = @IdUsuario
END
