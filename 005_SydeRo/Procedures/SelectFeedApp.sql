CREATE PROCEDURE [dbo].[SelectFeedApp]
    @IdAluno INT,
    @IdUsuarioLogado INT,
    @ProximoRegistro INT,
    @caminhoImagemApp NVARCHAR(500),
    @caminhoArquivoFeed NVARCHAR(500)
AS
BEGIN
    -- The next ten (after row @ProximoRegistro) active posts sent to the student's schools, newest
    -- first, one row per comment and media of each: the school, the likes and whether the logged
    -- person (student or guardian) liked it, each active comment with its writer's name and
    -- picture and whether the logged person wrote it, and each media file's address.
    SELECT P.Linha, F.Id AS IdFeed, P.Escola, F.Titulo, F.Descricao,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[FeedCurtida] FC WHERE FC.IdFeed = F.Id AND FC.Ativo = 1
                                  AND (FC.IdAluno = @IdUsuarioLogado OR FC.IdResponsavel = @IdUsuarioLogado)) THEN 1 ELSE 0 END AS BIT) AS Curtido,
           (SELECT COUNT(*) FROM [dbo].[FeedCurtida] FC WHERE FC.IdFeed = F.Id AND FC.Ativo = 1) AS QtdeCurtidas,
           CM.ImagemUsuario, CM.Usuario, CM.ComentarioUsuarioLogado, ISNULL(CM.Id, 0) AS IdFeedComentario, CM.LinhaComentario,
           CM.Comentario, CM.DataInclusao AS DataInclusaoComentario, ISNULL(M.Id, 0) AS IdFeedMidia, @caminhoArquivoFeed + M.Arquivo AS Arquivo
    FROM (SELECT X.Id, X.Escola, ROW_NUMBER() OVER (ORDER BY X.DataInclusao DESC, X.Id DESC) AS Linha
          FROM (SELECT F.Id, F.DataInclusao, MIN(C.Nome) AS Escola
                FROM [dbo].[Feed] F
                INNER JOIN [dbo].[FeedCliente] FL ON FL.IdFeed = F.Id AND FL.Ativo = 1
                INNER JOIN [dbo].[AlunoCliente] AC ON AC.IdCliente = FL.IdCliente AND AC.IdAluno = @IdAluno AND AC.Ativo = 1
                INNER JOIN [dbo].[Cliente] C ON C.Id = FL.IdCliente
                WHERE F.Ativo = 1
                GROUP BY F.Id, F.DataInclusao) X) P
    INNER JOIN [dbo].[Feed] F ON F.Id = P.Id
    LEFT JOIN (SELECT FC.Id, FC.IdFeed, FC.Comentario, FC.DataInclusao,
                      ROW_NUMBER() OVER (PARTITION BY FC.IdFeed ORDER BY FC.DataInclusao, FC.Id) AS LinhaComentario,
                      ISNULL(A.Nome, R.Nome) AS Usuario, @caminhoImagemApp + ISNULL(A.Foto, R.Foto) AS ImagemUsuario,
                      CAST(CASE WHEN FC.IdAluno = @IdUsuarioLogado OR FC.IdResponsavel = @IdUsuarioLogado THEN 1 ELSE 0 END AS BIT) AS ComentarioUsuarioLogado
               FROM [dbo].[FeedComentario] FC
               LEFT JOIN [dbo].[Aluno] A ON A.Id = FC.IdAluno
               LEFT JOIN [dbo].[Responsavel] R ON R.Id = FC.IdResponsavel
               WHERE FC.Ativo = 1) CM ON CM.IdFeed = F.Id
    LEFT JOIN [dbo].[FeedMidia] M ON M.IdFeed = F.Id AND M.Ativo = 1
    WHERE P.Linha > @ProximoRegistro
      AND P.Linha <= @ProximoRegistro + 10
    ORDER BY P.Linha, CM.LinhaComentario, M.Id
END
