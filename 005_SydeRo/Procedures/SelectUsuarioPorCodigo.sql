CREATE PROCEDURE [dbo].[SelectUsuarioPorCodigo]
    @IdEmpresa INT,
    @Codigo NVARCHAR(100)
AS
BEGIN
    -- The company's active user of that code, as SelectUsuario returns a user.
    DECLARE @IdUsuario INT = (SELECT TOP 1 U.Id FROM [dbo].[Usuario] U WHERE U.IdEmpresa = @IdEmpresa AND U.Codigo = @Codigo AND U.Ativo = 1 ORDER BY U.Id)
    EXEC [dbo].[SelectUsuario] @IdUsuario, ''
END
