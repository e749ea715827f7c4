CREATE PROCEDURE [dbo].[SelectPerformanceHierarquiaEmpresa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The day's planned and visited stores of each of the user's current subordinates, as SelectPerformanceUsuarioEmpresa gives them.
    EXEC [dbo].[SelectPerformanceUsuarioEmpresa] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @DataReferencia = @DataReferencia, @IdSuperior = @IdUsuario
END
