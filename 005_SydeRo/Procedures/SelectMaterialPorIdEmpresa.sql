CREATE PROCEDURE [dbo].[SelectMaterialPorIdEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active materials (EPIs), by name, with their active price and the quantity
    -- of their active stock.
    SELECT M.Id, M.IdEmpresa, M.Nome, M.Codigo, M.Descricao, M.Imagem, M.IdCategoriaMaterial,
           P.Id AS IdMaterialPreco, P.ValorIdeal,
           ISNULL((SELECT SUM(E.Qtde) FROM [dbo].[EstoqueEPI] E WHERE E.IdMaterial = M.Id AND E.Ativo = 1), 0) AS QtdeDisponivel,
           M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Material] M
    LEFT JOIN [dbo].[MaterialPreco] P ON P.IdMaterial = M.Id AND P.Ativo = 1
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
    ORDER BY M.Nome
END
