CREATE PROCEDURE [dbo].[SelectExisteNoticiaVisualizacao]
    @IdNoticia INT,
    @IdUsuario INT
AS
BEGIN
    -- Whether the user has already viewed the news item.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[NoticiaVisualizacao] V WHERE V.IdNoticia = @IdNoticia AND V.IdUsuario = @IdUsuario) THEN 1 ELSE 0 END AS BIT)
END
