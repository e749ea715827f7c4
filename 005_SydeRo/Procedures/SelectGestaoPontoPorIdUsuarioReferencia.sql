CREATE PROCEDURE [dbo].[SelectGestaoPontoPorIdUsuarioReferencia]
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One user's time sheet in the period: the day rows of SelectGestaoPonto for that user in
    -- the user's company.
    DECLARE @IdEmpresa INT = (SELECT U.IdEmpresa FROM [dbo].[Usuario] U WHERE U.Id = @IdUsuario)
    DECLARE @IdUsuarios VARCHAR(MAX) = CAST(@IdUsuario AS VARCHAR(10))

    EXEC [dbo].[SelectGestaoPonto] @IdEmpresa = @IdEmpresa, @IdUsuarioLogado = @IdUsuario, @IdUsuarios = @IdUsuarios, @IdAprovador = NULL,
        @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
