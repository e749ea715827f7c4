CREATE PROCEDURE [dbo].[SelectRelatorioAcessosPositivacaoSydezo]
    @IdEmpresa INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- App accesses against positive stores of the company's active users in the period (whole
    -- days), by name: per user, CPF and current cargo, the accesses (synchronisations sent), the
    -- stores of his portfolio (narrowed by the store, bandeira and rede lists), those with an order
    -- of his in the period (positive) and their share (%). The lists (ids joined by commas, NULL or
    -- empty: all) also narrow the users by id (@IdUsuario) and current cargo; only users with a
    -- store in those lists are listed.
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.CPF, CG.Nome AS Cargo,
           (SELECT COUNT(*) FROM [dbo].[Sincronismo] S WHERE S.IdUsuario = U.Id AND S.Ativo = 1
              AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Acessos,
           COUNT(*) AS Lojas, SUM(P.Positivada) AS LojasPositivadas,
           CAST(100.0 * SUM(P.Positivada) / COUNT(*) AS DECIMAL(18, 2)) AS Positivacao
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    INNER JOIN [dbo].[UsuarioCliente] X ON X.IdUsuario = U.Id AND X.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = X.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    CROSS APPLY (SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Pedido] PE WHERE PE.IdUsuario = U.Id AND PE.IdCliente = C.Id AND PE.Ativo = 1
                                          AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) THEN 1 ELSE 0 END AS Positivada) P
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
    GROUP BY U.Id, U.Nome, U.CPF, CG.Nome
    ORDER BY U.Nome, U.Id
END
