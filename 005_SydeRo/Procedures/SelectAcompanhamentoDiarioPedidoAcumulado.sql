CREATE PROCEDURE [dbo].[SelectAcompanhamentoDiarioPedidoAcumulado]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The daily follow-up of SelectAcompanhamentoDiarioPedido accumulated over the month: from the
    -- first day of the month of @DataTermino to @DataTermino, approved orders (Aprovado, 4602).
    DECLARE @Inicio DATETIME = DATEADD(DAY, 1 - DAY(@DataTermino), CAST(@DataTermino AS DATE))

    EXEC [dbo].[SelectAcompanhamentoDiarioPedido] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @IdRegional = @IdRegional, @IdFilial = @IdFilial,
        @IdCargo = @IdCargo, @IdUsuarios = @IdUsuarios, @DataInicio = @Inicio, @DataTermino = @DataTermino, @EnumTipoStatus = 4602
END
