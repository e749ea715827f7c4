CREATE PROCEDURE [dbo].[SelectGrupoProdutoCompleto]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active product groups, one row per client and product of each (both links
    -- active), by group name.
    SELECT G.Nome, CG.IdCliente, PG.IdProduto
    FROM [dbo].[GrupoProduto] G
    INNER JOIN [dbo].[ClienteGrupoProduto] CG ON CG.IdGrupoProduto = G.Id AND CG.Ativo = 1
    INNER JOIN [dbo].[ProdutoGrupoProduto] PG ON PG.IdGrupoProduto = G.Id AND PG.Ativo = 1
    WHERE G.IdEmpresa = @IdEmpresa
      AND G.Ativo = 1
    ORDER BY G.Nome, CG.IdCliente, PG.IdProduto
END
