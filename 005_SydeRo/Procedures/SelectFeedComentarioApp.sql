CREATE PROCEDURE [dbo].[SelectFeedComentarioApp]
    @IdFeed INT,
    @IdUsuarioLogado INT,
    @ProximoRegistro INT,
    @caminhoImagemApp NVARCHAR(500)
AS
BEGIN
    -- The next ten (after row @ProximoRegistro) active comments of the post, oldest first, with
    -- the writer's (student or guardian) name and picture and whether the logged person wrote it.
    SELECT X.Id, X.Linha, X.IdFeed, X.ImagemUsuario, X.Usuario, X.ComentarioUsuarioLogado, X.Comentario, X.Ativo
    FROM (SELECT FC.Id, ROW_NUMBER() OVER (ORDER BY FC.DataInclusao, FC.Id) AS Linha, FC.IdFeed, FC.Comentario, FC.Ativo,
                 ISNULL(A.Nome, R.Nome) AS Usuario, @caminhoImagemApp + ISNULL(A.Foto, R.Foto) AS ImagemUsuario,
                 CAST(CASE WHEN FC.IdAluno = @IdUsuarioLogado OR FC.IdResponsavel = @IdUsuarioLogado THEN 1 ELSE 0 END AS BIT) AS ComentarioUsuarioLogado
          FROM [dbo].[FeedComentario] FC
          LEFT JOIN [dbo].[Aluno] A ON A.Id = FC.IdAluno
          LEFT JOIN [dbo].[Responsavel] R ON R.Id = FC.IdResponsavel
          WHERE FC.IdFeed = @IdFeed
            AND FC.Ativo = 1) X
    WHERE X.Linha > @ProximoRegistro
      AND X.Linha <= @ProximoRegistro + 10
    ORDER BY X.Linha
END
