CREATE PROCEDURE [dbo].[SelectNoticia]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The company's active news published up to now, newest first, one row per active media
    -- linked to each (one row with a NULL IdMidia when it has none): the author, the days since
    -- publication, whether the user viewed and liked it and how many likes and views it has; file
    -- names prefixed with the files' address.
    SELECT N.Id, N.Titulo, N.Descricao, N.DataReferencia, U.Nome AS Usuario,
           @CaminhoArquivo + M1.NomeArquivo AS NomeArquivo1, M1.IdTipoArquivo AS IdTipoArquivo1, @CaminhoArquivo + M1.ThumbVideo AS ThumbVideo,
           M2.Id AS IdMidia, @CaminhoArquivo + M2.NomeArquivo AS NomeArquivo2, M2.IdTipoArquivo AS IdTipoArquivo2,
           CAST(DATEDIFF(DAY, N.DataReferencia, GETDATE()) AS VARCHAR(10)) AS TempoPublicacao,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[NoticiaVisualizacao] V WHERE V.IdNoticia = N.Id AND V.IdUsuario = @IdUsuario AND V.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS Visualizado,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[NoticiaLike] L WHERE L.IdNoticia = N.Id AND L.IdUsuario = @IdUsuario AND L.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS Curtido,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaLike] L WHERE L.IdNoticia = N.Id AND L.Ativo = 1) AS VARCHAR(10)) AS QtdeCurtida,
           CAST((SELECT COUNT(*) FROM [dbo].[NoticiaVisualizacao] V WHERE V.IdNoticia = N.Id AND V.Ativo = 1) AS VARCHAR(10)) AS QtdeVisualizacao
    FROM [dbo].[Noticia] N
    LEFT JOIN [dbo].[Usuario] U ON U.Id = N.IdUsuario
    LEFT JOIN [dbo].[Midia] M1 ON M1.Id = N.IdMidia
    LEFT JOIN [dbo].[NoticiaMidia] NM ON NM.IdNoticia = N.Id AND NM.Ativo = 1
    LEFT JOIN [dbo].[Midia] M2 ON M2.Id = NM.IdMidia
    WHERE N.IdEmpresa = @IdEmpresa
      AND N.Ativo = 1
      AND N.DataReferencia <= GETDATE()
    ORDER BY N.DataReferencia DESC, N.Id DESC, M2.Id
END
