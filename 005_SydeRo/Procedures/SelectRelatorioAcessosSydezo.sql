CREATE PROCEDURE [dbo].[SelectRelatorioAcessosSydezo]
    @IdEmpresa INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The app accesses of the company's active users in the period (whole days), by name: per user,
    -- CPF, current cargo and filial, the accesses (synchronisations sent) and the first and last of
    -- them. The lists (ids joined by commas, NULL or empty: all) narrow the users by id
    -- (@IdUsuario), by current cargo and by the stores of their portfolio (the store, its bandeira).
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.CPF, CG.Nome AS Cargo, FI.Nome AS Loja,
           COUNT(S.Id) AS Acessos, MIN(S.DataEnvio) AS PrimeiroAcesso, MAX(S.DataEnvio) AS UltimoAcesso
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[Sincronismo] S ON S.IdUsuario = U.Id AND S.Ativo = 1
         AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1
           AND CHARINDEX(',' + CAST(X.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))
      AND (ISNULL(@IdBandeira, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X INNER JOIN [dbo].[Cliente] C ON C.Id = X.IdCliente
           WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0))
    GROUP BY U.Id, U.Nome, U.CPF, CG.Nome, FI.Nome
    ORDER BY U.Nome, U.Id
END
