CREATE PROCEDURE [dbo].[SelectVerificaAfastamento]
    @IdUsuario INT,
    @IdCliente INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The user's active leaves that cover that day (none: the user works that day). A leave is
    -- the user's, whatever the client.
    SELECT F.Id, F.IdUsuario, F.DataInicio, F.DataFim
    FROM [dbo].[UsuarioAfastamento] F
    WHERE F.IdUsuario = @IdUsuario
      AND F.Ativo = 1
      AND CAST(@DataReferencia AS DATE) BETWEEN CAST(F.DataInicio AS DATE) AND CAST(F.DataFim AS DATE)
END
