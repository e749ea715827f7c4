CREATE PROCEDURE [dbo].[SelectMaterial]
    @IdEmpresa INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active materials, by name, with the image's address, their active price and
    -- the quantity of their active stock.
    SELECT M.Id, M.IdEmpresa, M.Nome, M.Codigo, M.Descricao, @CaminhoImagem + M.Imagem AS Imagem, M.IdCategoriaMaterial,
           ISNULL(P.Id, 0) AS IdMaterialPreco, ISNULL(P.ValorIdeal, 0) AS ValorIdeal,
           ISNULL((SELECT SUM(E.Qtde) FROM [dbo].[EstoqueEPI] E WHERE E.IdMaterial = M.Id AND E.Ativo = 1), 0) AS QtdeDisponivel,
           M.Ativo
    FROM [dbo].[Material] M
    LEFT JOIN [dbo].[MaterialPreco] P ON P.Id = (SELECT TOP 1 X.Id FROM [dbo].[MaterialPreco] X WHERE X.IdMaterial = M.Id AND X.Ativo = 1 ORDER BY X.Id DESC)
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
    ORDER BY M.Nome, M.Id
END
