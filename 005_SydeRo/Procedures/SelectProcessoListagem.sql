CREATE PROCEDURE [dbo].[SelectProcessoListagem]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @Status INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The processes the company's users opened in the period (whole days), by opening: the process,
    -- the client of its first activity, the user, when, and its status (6300 in progress, 6301
    -- finished; @Status 0: any) named by the domain value. The lists (ids joined by commas, NULL or
    -- empty: all) narrow the users by their current regional, filial and cargo and by id.
    -- @IdUsuarioLogado is the user asking.
    SELECT P.Id, C.Nome AS Cliente, U.Nome AS Executor, P.DataInclusao AS Data, ISNULL(P.IdStatusProcesso, 0) AS IdTipoStatusAvaliacao, V.Nome AS TipoStatusAvaliacao
    FROM [dbo].[Processo] P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = P.IdStatusProcesso
    LEFT JOIN [dbo].[ProcessoAtividade] PA ON PA.Id = (SELECT MIN(X.Id) FROM [dbo].[ProcessoAtividade] X WHERE X.IdProcesso = P.Id AND X.Ativo = 1)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = PA.IdCliente
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
      AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@Status, 0) = 0 OR P.IdStatusProcesso = @Status)
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY P.DataInclusao, P.Id
END
