CREATE PROCEDURE [dbo].[SelectMetodologiaApp]
    @IdEmpresa INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active methodologies in their order, one row per active image (with its
    -- address; one row without an image when it has none).
    SELECT M.Id, M.Titulo, M.Descricao, M.Ordem, M.IdEmpresa, @CaminhoImagem + I.Imagem AS Imagem, M.Ativo
    FROM [dbo].[Metodologia] M
    LEFT JOIN [dbo].[MetodologiaImagem] I ON I.IdMetodologia = M.Id AND I.Ativo = 1
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
    ORDER BY M.Ordem, M.Id, I.Id
END
