CREATE PROCEDURE [dbo].[SelectCadastroProduto]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's products that are active or inactive as @Status says, whose name, code or
    -- bar code holds @CampoBusca (NULL or empty: all), by name, with their brand and subcategory.
    SELECT P.Id, P.Nome, P.Descricao, P.Codigo, P.CodigoBarra, P.Peso, P.IdMarca, M.Nome AS Marca,
           P.IdSubCategoria, S.Nome AS SubCategoria, C.Nome AS Categoria, P.IdTipoProduto,
           P.Ativo, P.DataInclusao, P.DataAtualizacao
    FROM [dbo].[Produto] P
    LEFT JOIN [dbo].[Marca] M ON M.Id = P.IdMarca
    LEFT JOIN [dbo].[SubCategoria] S ON S.Id = P.IdSubCategoria
    LEFT JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR P.Nome LIKE '%' + @CampoBusca + '%'
           OR P.Codigo LIKE '%' + @CampoBusca + '%' OR P.CodigoBarra LIKE '%' + @CampoBusca + '%')
    ORDER BY P.Nome
END
