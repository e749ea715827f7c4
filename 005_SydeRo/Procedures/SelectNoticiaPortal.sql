CREATE PROCEDURE [dbo].[SelectNoticiaPortal]
    @IdNoticia INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- One news item for the edit form: one row per active media linked to it (one row with a
    -- NULL IdMidia when it has none), file names prefixed with the files' address.
    SELECT N.Id, N.Titulo, N.Descricao, N.DataReferencia,
           @CaminhoArquivo + M1.NomeArquivo AS NomeArquivo1, M1.IdTipoArquivo AS IdTipoArquivo1,
           M2.Id AS IdMidia, @CaminhoArquivo + M2.NomeArquivo AS NomeArquivo2, M2.IdTipoArquivo AS IdTipoArquivo2,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaLike] L WHERE L.IdNoticia = N.Id AND L.Ativo = 1) AS VARCHAR(10)) AS QtdeCurtida,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaVisualizacao] V WHERE V.IdNoticia = N.Id AND V.Ativo = 1) AS VARCHAR(10)) AS QtdeVisualizacao
    FROM [dbo].[Noticia] N
    LEFT JOIN [dbo].[Midia] M1 ON M1.Id = N.IdMidia
    LEFT JOIN [dbo].[NoticiaMidia] NM ON NM.IdNoticia = N.Id AND NM.Ativo = 1
    LEFT JOIN [dbo].[Midia] M2 ON M2.Id = NM.IdMidia
    WHERE N.Id = @IdNoticia
    ORDER BY M2.Id
END
