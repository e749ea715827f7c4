CREATE PROCEDURE [dbo].[SelectExisteNoticiaLike]
    @IdNoticia INT,
    @IdUsuario INT
AS
BEGIN
    -- Whether this user already liked this news item.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[NoticiaLike] N WHERE N.IdNoticia = @IdNoticia AND N.IdUsuario = @IdUsuario) THEN 1 ELSE 0 END AS BIT)
END
