CREATE PROCEDURE [dbo].[SelectMetaIndicadorSintetico]
    @IdUsuario INT,
    @IdAvaliacao INT
AS
BEGIN
    -- The user's goals of this month against what the user did at the client of the evaluation.
    DECLARE @IdCliente INT
    SELECT TOP 1 @IdCliente = AC.IdCliente FROM [dbo].[AvaliacaoCliente] AC WHERE AC.IdAvaliacao = @IdAvaliacao ORDER BY AC.Id
    EXEC [dbo].[SelectMetaIndicador] @IdUsuario = @IdUsuario, @IdCliente = @IdCliente
END
