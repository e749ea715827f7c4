CREATE PROCEDURE [dbo].[SelectCategoriasComProduto]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active categories that hold at least one active product, by name.
    SELECT CT.Id, CT.Nome, CT.Descricao, CT.Codigo, CT.IdEmpresa, CT.IdFamilia
    FROM [dbo].[Categoria] CT
    WHERE CT.IdEmpresa = @IdEmpresa AND CT.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[SubCategoria] SC
                  INNER JOIN [dbo].[Produto] P ON P.IdSubCategoria = SC.Id AND P.Ativo = 1
                  WHERE SC.IdCategoria = CT.Id)
    ORDER BY CT.Nome
END
