CREATE PROCEDURE [dbo].[SelectFeedMidiaPorIdFeed]
    @IdFeed INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The active media of the post in the order they were sent, each file under @CaminhoImagem.
    SELECT M.Id, M.IdFeed, M.IdUsuario, M.IdEmpresa, M.Guid, ISNULL(@CaminhoImagem, '') + M.Arquivo AS Arquivo,
           M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[FeedMidia] M
    WHERE M.IdFeed = @IdFeed
      AND M.Ativo = 1
    ORDER BY M.Id
END
