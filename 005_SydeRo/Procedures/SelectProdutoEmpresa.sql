CREATE PROCEDURE [dbo].[SelectProdutoEmpresa]
    @IdEmpresa INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active products, by name, each with its image address.
    SELECT P.Id, P.Nome, P.Descricao, P.Codigo, P.CodigoBarra, P.Peso, P.IdMarca, M.Nome AS Marca,
           P.IdSubCategoria, S.Nome AS SubCategoria, @CaminhoImagem + P.Imagem AS Imagem
    FROM [dbo].[Produto] P
    LEFT JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    LEFT JOIN [dbo].[SubCategoria] S ON S.Id = P.IdSubCategoria
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
    ORDER BY P.Nome
END
