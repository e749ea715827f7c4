CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoExecucaoCampanhaAlbumFotosSelsara]
    @IdCargo VARCHAR(MAX) = NULL,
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
    -- The photo album of the campaign's execution: the images of the company's evaluations made in
    -- the period (the album of SelectRelatorioAnaliticoInventarioAlbumFotosSelsara), narrowed by the
    -- role, hierarchy and promoter lists.
    EXEC [dbo].[SelectRelatorioAnaliticoInventarioAlbumFotosSelsara] @IdCargo = @IdCargo, @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario,
         @IdDiretoria = @IdDiretoria, @IdRegional = @IdRegional, @IdFilial = @IdFilial, @IdPromotor = @IdPromotor,
         @DataInicio = @DataInicio, @DataTermino = @DataTermino
END
