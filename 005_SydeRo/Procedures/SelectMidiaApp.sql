CREATE PROCEDURE [dbo].[SelectMidiaApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The app's training media: the same list as SelectMidia.
    EXEC [dbo].[SelectMidia] @IdEmpresa = @IdEmpresa, @IdUsuario = @IdUsuario, @CaminhoArquivo = @CaminhoArquivo
END
