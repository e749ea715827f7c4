CREATE PROCEDURE [dbo].[SelectEstoque]
    @IdEmpresa INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active stocks, one row per active item, by stock and item name, with the
    -- item's image address.
    SELECT E.Id, E.Nome, E.IdEmpresa, I.Codigo, I.Id AS IdItemEstoque, I.Nome AS NomeItemEstoque, @CaminhoImagem + I.Imagem AS Imagem
    FROM [dbo].[Estoque] E
    INNER JOIN [dbo].[ItemEstoque] I ON I.IdEstoque = E.Id AND I.Ativo = 1
    WHERE E.IdEmpresa = @IdEmpresa
      AND E.Ativo = 1
    ORDER BY E.Nome, I.Nome
END
