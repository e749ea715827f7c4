CREATE PROCEDURE [dbo].[SelectJustificativaAprovacaoExportacao]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor NVARCHAR(MAX) = NULL,
    @IdCliente NVARCHAR(MAX) = NULL,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @IdStatusJustificativa NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The rows of the approval list (SelectJustificativaAprovacao) for a spreadsheet.
    EXEC [dbo].[SelectJustificativaAprovacao] @IdEmpresa, @IdUsuario, @IdPromotor, @IdCliente, @IdRegional, @IdFilial,
         @IdStatusJustificativa, @DataInicio, @DataTermino
END
