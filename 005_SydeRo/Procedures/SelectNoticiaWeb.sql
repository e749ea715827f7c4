CREATE PROCEDURE [dbo].[SelectNoticiaWeb]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's active news whose title holds @CampoBusca (empty: all), newest first, with
    -- the author's name and how many likes and views each has.
    SELECT N.Id, N.Titulo, N.Descricao, N.DataReferencia, N.IdEmpresa, N.IdUsuario, U.Nome AS Usuario, N.IdMidia,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaLike] L WHERE L.IdNoticia = N.Id AND L.Ativo = 1) AS VARCHAR(10)) AS QtdeCurtida,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaVisualizacao] V WHERE V.IdNoticia = N.Id AND V.Ativo = 1) AS VARCHAR(10)) AS QtdeVisualizacao,
           N.Ativo, N.DataInclusao
    FROM [dbo].[Noticia] N
    LEFT JOIN [dbo].[Usuario] U ON U.Id = N.IdUsuario
    WHERE N.IdEmpresa = @IdEmpresa
      AND N.Ativo = 1
      AND (ISNULL(@CampoBusca, '') = '' OR N.Titulo LIKE '%' + @CampoBusca + '%')
    ORDER BY N.DataReferencia DESC, N.Id DESC
END
