CREATE PROCEDURE [dbo].[SelectGaleriaImagensPeriodo]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The gallery of SelectGaleriaImagensQuadaRia without the role and indicator filters.
    EXEC [dbo].[SelectGaleriaImagensQuadaRia]
        @IdEmpresa = @IdEmpresa,
        @IdUsuario = @IdUsuario,
        @DataInicio = @DataInicio,
        @DataTermino = @DataTermino,
        @IdDiretoria = @IdDiretoria,
        @IdRegional = @IdRegional,
        @IdFilial = @IdFilial,
        @IdDiretor = @IdDiretor,
        @IdGerenteRegional = @IdGerenteRegional,
        @IdGerenteFilial = @IdGerenteFilial,
        @IdSupervisor = @IdSupervisor,
        @IdPromotor = @IdPromotor,
        @IdCargo = NULL,
        @IdBandeira = @IdBandeira,
        @IdRede = @IdRede,
        @IdCliente = @IdCliente,
        @IdTipoIndicador = 0,
        @CaminhoImagem = @CaminhoImagem
END
