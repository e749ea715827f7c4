CREATE PROCEDURE [dbo].[SelectProdutoPrecoCliente]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- For each client of the user's wallet, the active prices of the company's active products
    -- (the ideal value), with the company's price table of the price's code (0 when none), by
    -- client and product.
    SELECT PP.Id, PP.IdProduto, PP.ValorIdeal AS Valor, UC.IdCliente, ISNULL(T.Id, 0) AS IdTabela, PP.Ativo
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Produto] P ON P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
    INNER JOIN [dbo].[ProdutoPreco] PP ON PP.IdProduto = P.Id AND PP.Ativo = 1
    LEFT JOIN [dbo].[TabelaPreco] T ON T.Codigo = PP.CodigoTabelaPreco AND T.IdEmpresa = @IdEmpresa AND T.Ativo = 1
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
    ORDER BY UC.IdCliente, PP.IdProduto, PP.Id
END
