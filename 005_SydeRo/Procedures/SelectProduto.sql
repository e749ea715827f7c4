CREATE PROCEDURE [dbo].[SelectProduto]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active products, by name, with their type, brand, family, subcategory,
    -- category and unit, the image's address, and the lowest minimum and highest maximum of the
    -- active prices that hold for every branch or for one of the user's current branches.
    SELECT P.IdEmpresa, P.Id AS IdProduto, P.Nome AS Produto, P.Descricao, P.IdTipoProduto, TP.Nome AS TipoProduto,
           PR.ValorMinimo, PR.ValorMaximo, @CaminhoImagem + P.Imagem AS Imagem, P.IdMarca, M.Nome AS Marca,
           P.IdFamilia, FA.Nome AS Familia, P.IdSubCategoria, S.Nome AS SubCategoria, P.Codigo, P.CodigoBarra, P.Peso,
           TU.Nome AS TipoUnidade, S.IdCategoria, C.Nome AS Categoria
    FROM [dbo].[Produto] P
    INNER JOIN [dbo].[Valor] TP ON TP.Id = P.IdTipoProduto
    INNER JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    INNER JOIN [dbo].[SubCategoria] S ON S.Id = P.IdSubCategoria
    INNER JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
    LEFT JOIN [dbo].[Familia] FA ON FA.Id = P.IdFamilia
    LEFT JOIN [dbo].[Valor] TU ON TU.Id = P.IdTipoUnidade
    LEFT JOIN (SELECT PP.IdProduto, MIN(PP.ValorMinimo) AS ValorMinimo, MAX(PP.ValorMaximo) AS ValorMaximo
               FROM [dbo].[ProdutoPreco] PP
               WHERE PP.Ativo = 1
                 AND (PP.IdFilial IS NULL
                      OR PP.IdFilial IN (SELECT UF.IdFilial FROM [dbo].[UsuarioFilial] UF
                                         WHERE UF.IdUsuario = @IdUsuario AND UF.Ativo = 1 AND UF.DataFim IS NULL))
               GROUP BY PP.IdProduto) PR ON PR.IdProduto = P.Id
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
    ORDER BY P.Nome
END
