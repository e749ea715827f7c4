CREATE PROCEDURE [dbo].[SelectEspelhoPonto_V2]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The timesheet's rows for the spreadsheet: the same as SelectEspelhoPonto.
    EXEC [dbo].[SelectEspelhoPonto] @IdEmpresa = @IdEmpresa, @IdFilial = @IdFilial, @IdPromotor = @IdPromotor, @IdCliente = @IdCliente,
         @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
