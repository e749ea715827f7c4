CREATE PROCEDURE [dbo].[RelatorioAgendaJustificativa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor NVARCHAR(MAX) = NULL,
    @IdCliente NVARCHAR(MAX) = NULL,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The justifications report: the rows of the approval list (SelectJustificativaAprovacao) of
    -- every status.
    EXEC [dbo].[SelectJustificativaAprovacao] @IdEmpresa, @IdUsuario, @IdPromotor, @IdCliente, @IdRegional, @IdFilial,
         NULL, @DataInicio, @DataTermino
END
