CREATE PROCEDURE [dbo].[SelectRelatorioSolicitacaoMaterial]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @NumeroSolicitacao INT = NULL
AS
BEGIN
    -- The company's material requests made in the period (whole days), by number: status, number,
    -- client, requesting user, when, the items' quantity and value (price times quantity) and the
    -- note. The lists (ids joined by commas, NULL or empty: all) narrow the clients and the
    -- requesting users (@IdUsuarioRel), @NumeroSolicitacao (NULL: all) the number; @IdUsuario is the
    -- user asking.
    SELECT S.Id AS IdSolicitacaoMaterial, V.Nome AS DescricaoStatusSolicitacaoMaterial, S.NumeroSolicitacao, C.Nome AS Cliente, U.Nome AS Usuario,
           S.DataInclusao, ISNULL(SUM(I.Quantidade), 0) AS Quantidade, CAST(ISNULL(SUM(I.Valor * I.Quantidade), 0) AS DECIMAL(18, 2)) AS SomaValor,
           S.IdStatusSolicitacaoMaterial, S.Observacao
    FROM [dbo].[SolicitacaoMaterial] S
    INNER JOIN [dbo].[Usuario] U ON U.Id = S.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = S.IdCliente
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdStatusSolicitacaoMaterial
    LEFT JOIN [dbo].[SolicitacaoMaterialItem] I ON I.IdSolicitacaoMaterial = S.Id AND I.Ativo = 1
    WHERE S.IdEmpresa = @IdEmpresa AND S.Ativo = 1
      AND CAST(S.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(S.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(S.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
      AND (@NumeroSolicitacao IS NULL OR S.NumeroSolicitacao = @NumeroSolicitacao)
    GROUP BY S.Id, V.Nome, S.NumeroSolicitacao, C.Nome, U.Nome, S.DataInclusao, S.IdStatusSolicitacaoMaterial, S.Observacao
    ORDER BY S.NumeroSolicitacao, S.Id
END
