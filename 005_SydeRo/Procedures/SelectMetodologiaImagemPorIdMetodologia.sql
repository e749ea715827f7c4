CREATE PROCEDURE [dbo].[SelectMetodologiaImagemPorIdMetodologia]
    @IdMetodologia INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The active images of the methodology in the order they were sent, each under @CaminhoImagem.
    SELECT I.Id, I.IdMetodologia, I.GUID, ISNULL(@CaminhoImagem, '') + I.Imagem AS Imagem, I.Ativo, I.DataInclusao, I.DataAtualizacao
    FROM [dbo].[MetodologiaImagem] I
    WHERE I.IdMetodologia = @IdMetodologia
      AND I.Ativo = 1
    ORDER BY I.Id
END
