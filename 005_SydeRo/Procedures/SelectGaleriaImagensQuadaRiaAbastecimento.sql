CREATE PROCEDURE [dbo].[SelectGaleriaImagensQuadaRiaAbastecimento]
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
    @IdCargo VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdTipoIndicador INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The same gallery as SelectGaleriaImagensQuadaRia, for the supply (Abastecimento) screen.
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
        @IdCargo = @IdCargo,
        @IdBandeira = @IdBandeira,
        @IdRede = @IdRede,
        @IdCliente = @IdCliente,
        @IdTipoIndicador = @IdTipoIndicador,
        @CaminhoImagem = @CaminhoImagem
END
