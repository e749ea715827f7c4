CREATE PROCEDURE [dbo].[SelectImagemTema]
    @IdTema INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active images of the quiz theme and of its phases, with their address.
    SELECT I.Id, @CaminhoImagem + I.UrlImagem AS UrlImagem, I.IdTipoImagemTema, I.Fase_Id AS IdFase, @IdTema AS IdTema
    FROM [dbo].[ImagemTema] I
    WHERE I.Ativo = 1
      AND (I.Tema_Id = @IdTema OR I.Fase_Id IN (SELECT F.Id FROM [dbo].[Fase] F WHERE F.IdTema = @IdTema))
    ORDER BY I.Id
END
