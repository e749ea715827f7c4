CREATE PROCEDURE [dbo].[SelectMetaMatinalCadastro]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdProduto VARCHAR(MAX) = NULL,
    @Status BIT
AS
BEGIN
    -- The morning goals of the company's sellers that are active or inactive as @Status says,
    -- narrowed by @IdUsuarios and @IdProduto (ids joined by commas, NULL or empty: all), newest
    -- month first, then by seller and product; @IdUsuario is the user asking.
    SELECT M.Id, M.IdUsuario, U.Nome AS Usuario, M.IdProduto, P.Nome AS Produto, M.Valor, M.Sugestao, M.Mes, M.Ano, M.Ativo, M.DataInclusao,
           M.DataAtualizacao
    FROM [dbo].[MetaMatinal] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    INNER JOIN [dbo].[Produto] P ON P.Id = M.IdProduto
    WHERE U.IdEmpresa = @IdEmpresa
      AND M.Ativo = @Status
      AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(M.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdProduto, '') = '' OR ',' + @IdProduto + ',' LIKE '%,' + CAST(M.IdProduto AS VARCHAR(10)) + ',%')
    ORDER BY M.Ano DESC, M.Mes DESC, U.Nome, P.Nome
END
