CREATE PROCEDURE [dbo].[SelectFeedCurtidaPorIdFeed]
    @IdFeed INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The active likes of the post, oldest first, with the liker's picture under @CaminhoImagem.
    SELECT C.Id, C.IdFeed, C.IdAluno, C.IdResponsavel, C.Nome, ISNULL(@CaminhoImagem, '') + C.Imagem AS Imagem,
           C.Ativo, C.DataInclusao, C.DataAtualizacao
    FROM [dbo].[FeedCurtida] C
    WHERE C.IdFeed = @IdFeed
      AND C.Ativo = 1
    ORDER BY C.DataInclusao, C.Id
END
