CREATE PROCEDURE [dbo].[SelectEstoqueSports]
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The company's stock movements at one school (0: all), newest first, with product, kind
    -- (Entrada for an entry, 5100) and user.
    SELECT E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.IdTipoFluxoItemEstoque, T.Nome AS TipoFluxoItemEstoque,
           E.IdProdutoSports, P.Nome AS ProdutoSports, P.Imagem AS ImagemProdutoSports, E.Quantidade,
           E.IdVendaSports, E.IdUsuario, U.Nome AS Usuario, E.IdEmpresa, E.IdCliente, C.Nome AS Cliente,
           CAST(CASE WHEN E.IdTipoFluxoItemEstoque = 5100 THEN 1 ELSE 0 END AS BIT) AS Entrada
    FROM [dbo].[EstoqueSports] E
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = E.IdProdutoSports
    LEFT JOIN [dbo].[Valor] T ON T.Id = E.IdTipoFluxoItemEstoque
    LEFT JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    WHERE E.IdEmpresa = @IdEmpresa AND (@IdCliente = 0 OR E.IdCliente = @IdCliente)
    ORDER BY E.DataInclusao DESC, E.Id DESC
END
