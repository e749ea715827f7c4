CREATE PROCEDURE [dbo].[SelectFeed]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL,
    @IdCliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active posts whose title or text holds @CampoBusca (NULL or empty: all) and,
    -- where @IdCliente (client ids joined by commas) is given, that are sent to one of those
    -- clients; newest first, with their author and their active likes and comments counted.
    SELECT F.Id, F.Titulo, F.Descricao, F.IdUsuario, U.Nome AS Usuario, F.IdEmpresa, F.Cliente, F.Arquivo,
           (SELECT COUNT(*) FROM [dbo].[FeedCurtida] C WHERE C.IdFeed = F.Id AND C.Ativo = 1) AS QtdeCurtidas,
           (SELECT COUNT(*) FROM [dbo].[FeedComentario] C WHERE C.IdFeed = F.Id AND C.Ativo = 1) AS QtdeComentarios,
           F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Feed] F
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
      AND (ISNULL(@CampoBusca, '') = '' OR F.Titulo LIKE '%' + @CampoBusca + '%' OR F.Descricao LIKE '%' + @CampoBusca + '%')
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[FeedCliente] X WHERE X.IdFeed = F.Id AND X.Ativo = 1
                                           AND ',' + @IdCliente + ',' LIKE '%,' + CAST(X.IdCliente AS VARCHAR(10)) + ',%'))
    ORDER BY F.DataInclusao DESC, F.Id DESC
END
