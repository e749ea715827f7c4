CREATE PROCEDURE [dbo].[SelectAtividadeOffLine]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active activities of every process, for the app to keep offline.
    EXEC [dbo].[SelectAtividade] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @IdProcesso = 0
END
