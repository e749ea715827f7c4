CREATE PROCEDURE [dbo].[SelectMetaMatinalExtrair]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @Status BIT
AS
BEGIN
    -- The export of the morning goals of SelectMetaMatinalCadastro (same filters and order);
    -- @IdUsuario is the user asking.
    SELECT U.Codigo AS CodigoUsuario, U.Nome AS Usuario, P.Codigo AS CodigoProduto, P.Nome AS Produto, M.Mes, M.Ano, M.Valor, M.Sugestao
    FROM [dbo].[MetaMatinal] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    INNER JOIN [dbo].[Produto] P ON P.Id = M.IdProduto
    WHERE U.IdEmpresa = @IdEmpresa
      AND M.Ativo = @Status
      AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(M.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdProduto, '') = '' OR ',' + @IdProduto + ',' LIKE '%,' + CAST(M.IdProduto AS VARCHAR(10)) + ',%')
    ORDER BY M.Ano DESC, M.Mes DESC, U.Nome, P.Nome
END
