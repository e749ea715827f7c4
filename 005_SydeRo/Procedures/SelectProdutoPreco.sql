CREATE PROCEDURE [dbo].[SelectProdutoPreco]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The active prices of the company's active products that hold for every branch or for one
    -- of the user's current branches.
    SELECT PP.Id, PP.Ativo, PP.IdCondicaoPagamento, PP.IdFilial, PP.IdProduto, PP.IdTipoProdutoPreco, PP.CodigoTabelaPreco,
           PP.ValorDesconto, PP.ValorIdeal, PP.ValorMaximo, PP.ValorMinimo
    FROM [dbo].[ProdutoPreco] PP
    INNER JOIN [dbo].[Produto] P ON P.Id = PP.IdProduto
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND PP.Ativo = 1
      AND (PP.IdFilial IS NULL
           OR PP.IdFilial IN (SELECT UF.IdFilial FROM [dbo].[UsuarioFilial] UF
                              WHERE UF.IdUsuario = @IdUsuario AND UF.Ativo = 1 AND UF.DataFim IS NULL))
    ORDER BY PP.IdProduto, PP.Id
END
