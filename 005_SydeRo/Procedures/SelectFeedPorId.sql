CREATE PROCEDURE [dbo].[SelectFeedPorId]
    @Id INT
AS
BEGIN
    -- One post with its author and its active likes and comments counted.
    SELECT F.Id, F.Titulo, F.Descricao, F.IdUsuario, U.Nome AS Usuario, F.IdEmpresa, F.Cliente, F.Arquivo,
           (SELECT COUNT(*) FROM [dbo].[FeedCurtida] C WHERE C.IdFeed = F.Id AND C.Ativo = 1) AS QtdeCurtidas,
           (SELECT COUNT(*) FROM [dbo].[FeedComentario] C WHERE C.IdFeed = F.Id AND C.Ativo = 1) AS QtdeComentarios,
           F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Feed] F
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    WHERE F.Id = @Id
END
