CREATE PROCEDURE [dbo].[SelectFeedComentarioPorIdFeed]
    @IdFeed INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The active comments of the post, oldest first, with the writer's picture under @CaminhoImagem.
    SELECT C.Id, C.IdFeed, C.IdAluno, C.IdResponsavel, C.Nome, C.Comentario, ISNULL(@CaminhoImagem, '') + C.Imagem AS Imagem,
           C.Ativo, C.DataInclusao, C.DataAtualizacao
    FROM [dbo].[FeedComentario] C
    WHERE C.IdFeed = @IdFeed
      AND C.Ativo = 1
    ORDER BY C.DataInclusao, C.Id
END
