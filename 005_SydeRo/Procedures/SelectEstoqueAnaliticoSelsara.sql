CREATE PROCEDURE [dbo].[SelectEstoqueAnaliticoSelsara]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The stock report of SelectRelatorioPesquisaAnaliticoEstoque without the role filter.
    EXEC [dbo].[SelectRelatorioPesquisaAnaliticoEstoque]
        @IdCargo = NULL,
        @IdEmpresa = @IdEmpresa,
        @IdUsuario = @IdUsuario,
        @IdDiretoria = @IdDiretoria,
        @IdRegional = @IdRegional,
        @IdFilial = @IdFilial,
        @IdPromotor = @IdPromotor,
        @DataInicio = @DataInicio,
        @DataTermino = @DataTermino
END
