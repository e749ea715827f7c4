CREATE PROCEDURE [dbo].[SelectRelatorioEPIAnalitico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The protective equipment the company delivered in the period (whole days; EstoqueEPI rows of a
    -- user), by day and user: day, the user's regional, filial and cargo, the user, the store
    -- (sector), the equipment with its CA, quantity, status (9200 available: unsigned, 9201
    -- received) and whether it was signed. The lists (ids joined by commas, NULL or empty: all)
    -- narrow the users by their current diretoria, regional and filial and by id (@IdPromotor,
    -- @IdUsuarios); @IdUsuario is the user asking.
    SELECT E.Id AS IdEstoqueEPI, CONVERT(VARCHAR(10), E.DataInclusao, 103) AS Data, R.Nome AS Regional, FI.Nome AS Filial, U.Nome AS Usuario, CG.Nome AS Cargo,
           C.Nome AS Setor, M.Nome AS Material, M.CA, E.Qtde, V.Nome AS Status,
           CASE WHEN E.IdTipoStatusEstoqueEPI = 9201 THEN 'Sim' ELSE 'Não' END AS Assinado
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Material] M ON M.Id = E.IdMaterial
    LEFT JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    LEFT JOIN [dbo].[Valor] V ON V.Id = E.IdTipoStatusEstoqueEPI
    INNER JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[Regional] R ON R.Id = UR.IdRegional
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE E.IdEmpresa = @IdEmpresa AND E.Ativo = 1
      AND CAST(E.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY E.DataInclusao, U.Nome, E.Id
END
