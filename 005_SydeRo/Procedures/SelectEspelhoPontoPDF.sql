CREATE PROCEDURE [dbo].[SelectEspelhoPontoPDF]
    @IdEmpresa INT,
    @IdPromotor INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- One user's timesheet for the PDF: SelectEspelhoPonto for that user alone.
    DECLARE @Promotor VARCHAR(MAX) = CAST(@IdPromotor AS VARCHAR(10))
    EXEC [dbo].[SelectEspelhoPonto] @IdEmpresa = @IdEmpresa, @IdPromotor = @Promotor, @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
