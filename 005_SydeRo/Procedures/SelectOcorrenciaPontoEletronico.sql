CREATE PROCEDURE [dbo].[SelectOcorrenciaPontoEletronico]
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The user's active time clock occurrences, newest first, with the image's address.
    SELECT O.Id, O.GUID, O.Imagem AS NomeArquivo, @CaminhoImagem + O.Imagem AS Imagem, O.Observacao, O.IdTipoOcorrencia,
           O.IdUsuario, O.IdEmpresa, O.Ativo, O.DataInclusao
    FROM [dbo].[OcorrenciaPontoEletronico] O
    WHERE O.IdUsuario = @IdUsuario
      AND O.Ativo = 1
    ORDER BY O.DataInclusao DESC, O.Id DESC
END
