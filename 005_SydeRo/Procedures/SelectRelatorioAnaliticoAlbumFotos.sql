CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoAlbumFotos]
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
    -- The photo album of the company's evaluations made in the period: the gallery of
    -- SelectGaleriaImagensPeriodoGeral (any indicator), with the images' file names.
    EXEC [dbo].[SelectGaleriaImagensPeriodoGeral] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @DataInicio = @DataInicio, @DataTermino = @DataTermino,
         @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional, @IdFilial = @IdFilial, @IdPromotor = @IdPromotor,
         @IdTipoIndicador = 0, @CaminhoImagem = '', @CaminhoImagemFuncionalidade = ''
END
