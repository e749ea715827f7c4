CREATE PROCEDURE [dbo].[SelectMetaIndicadorSinteticoHierarquiaUsuario]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The goals of this month of each of the user's current subordinates, as SelectMetaIndicadorSinteticoUsuario gives them.
    EXEC [dbo].[SelectMetaIndicadorSinteticoUsuario] @IdUsuario = @IdUsuario, @IdSuperior = @IdUsuario
END
