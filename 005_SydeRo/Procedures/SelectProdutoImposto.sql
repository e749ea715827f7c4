CREATE PROCEDURE [dbo].[SelectProdutoImposto]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The active taxes of the company's active products, per state (the model links no tax to a
    -- user, so @IdUsuario narrows nothing).
    SELECT PI.Id, PI.Ativo, PI.IdImposto, PI.IdProduto, PI.IdTabelaPreco, PI.Porcentagem, PI.UF
    FROM [dbo].[ProdutoImposto] PI
    INNER JOIN [dbo].[Produto] P ON P.Id = PI.IdProduto
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND PI.Ativo = 1
    ORDER BY PI.IdProduto, PI.UF, PI.Id
END
