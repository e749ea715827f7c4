CREATE PROCEDURE [dbo].[SelectRelatorioSolicitacaoMaterialItemWEB]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdSolicitacaoMaterial INT = NULL
AS
BEGIN
    -- The items of the company's material requests made in the period (whole days), by request
    -- number and item name, as SelectRelatorioSolicitacaoMaterialItem lists them, for the request
    -- @IdSolicitacaoMaterial (its id; NULL: all). The lists (ids joined by commas, NULL or empty:
    -- all) narrow the clients and the requesting users (@IdUsuarioRel); @IdUsuario is the user
    -- asking.
    SELECT S.NumeroSolicitacao, C.Nome AS Cliente, U.Nome AS Usuario, S.DataInclusao, CM.Nome AS Categoria, M.Nome AS Item, I.Quantidade,
           CAST(I.Valor * I.Quantidade AS DECIMAL(18, 2)) AS SomaValor, I.Observacao
    FROM [dbo].[SolicitacaoMaterial] S
    INNER JOIN [dbo].[Usuario] U ON U.Id = S.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = S.IdCliente
    INNER JOIN [dbo].[SolicitacaoMaterialItem] I ON I.IdSolicitacaoMaterial = S.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Material] M ON M.Id = I.IdMaterial
    LEFT JOIN [dbo].[CategoriaMaterial] CM ON CM.Id = M.IdCategoriaMaterial
    WHERE S.IdEmpresa = @IdEmpresa AND S.Ativo = 1
      AND CAST(S.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(S.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(S.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
      AND (@IdSolicitacaoMaterial IS NULL OR S.Id = @IdSolicitacaoMaterial)
    ORDER BY S.NumeroSolicitacao, M.Nome, I.Id
END
