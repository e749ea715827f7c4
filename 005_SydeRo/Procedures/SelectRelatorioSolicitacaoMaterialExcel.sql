CREATE PROCEDURE [dbo].[SelectRelatorioSolicitacaoMaterialExcel]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @NumeroSolicitacao INT = NULL
AS
BEGIN
    -- The material requests report for the spreadsheet: the rows of SelectRelatorioSolicitacaoMaterial.
    EXEC [dbo].[SelectRelatorioSolicitacaoMaterial] @IdUsuario, @IdEmpresa, @IdCliente, @IdUsuarioRel, @DataInicio, @DataTermino, @NumeroSolicitacao
END
