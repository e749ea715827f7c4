CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaAgendaOffLine]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The facilities tasks planned in the user's agenda of today at every client, for the app to keep offline.
    EXEC [dbo].[SelectFacilitiesCronogramaAgenda] @IdEmpresa = @IdEmpresa, @IdCliente = 0, @IdUsuario = @IdUsuario, @CaminhoArquivo = @CaminhoArquivo
END
