CREATE PROCEDURE [dbo].[SelectCadastroUsuarioAfastamentoExportacao]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuario NVARCHAR(MAX) = NULL,
    @Ativo NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The rows of the leaves list (SelectCadastroUsuarioAfastamento) for a spreadsheet.
    EXEC [dbo].[SelectCadastroUsuarioAfastamento] @IdEmpresa, @IdUsuarioLogado, @IdUsuario, @Ativo, @DataInicio, @DataTermino
END
