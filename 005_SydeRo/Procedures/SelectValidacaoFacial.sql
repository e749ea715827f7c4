CREATE PROCEDURE [dbo].[SelectValidacaoFacial]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The user's latest active face image in that company, with the image address.
    SELECT TOP 1 V.Id, V.IdUsuario, V.IdEmpresa, V.GUID, @CaminhoArquivo + V.Imagem AS Imagem,
           V.Ativo, V.DataInclusao, V.DataAtualizacao
    FROM [dbo].[ValidacaoFacial] V
    WHERE V.IdEmpresa = @IdEmpresa
      AND V.IdUsuario = @IdUsuario
      AND V.Ativo = 1
    ORDER BY V.DataInclusao DESC, V.Id DESC
END
