CREATE PROCEDURE [dbo].[SelectIndicadorGenerico]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Three indicators of the store visits done in the period by the company's users (check-ins
    -- of their evaluations): the visits, the stores visited and the users who visited. The lists
    -- (ids joined by commas, NULL for all) narrow them by the evaluation's filial, the store, its
    -- bandeira and the bandeira's rede, and the user.
    SELECT T.Nome, CAST(CASE T.Ordem WHEN 1 THEN COUNT(V.Id) WHEN 2 THEN COUNT(DISTINCT V.IdCliente)
                                     ELSE COUNT(DISTINCT V.IdExecutor) END AS VARCHAR(20)) AS Valor
    FROM (SELECT 1 AS Ordem, N'Visitas' AS Nome UNION ALL SELECT 2, N'Lojas visitadas' UNION ALL SELECT 3, N'Usuários') T
    LEFT JOIN (SELECT AC.Id, AC.IdCliente, A.IdExecutor
               FROM [dbo].[AvaliacaoCliente] AC
               INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
               INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
               LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
               WHERE A.IdEmpresa = @IdEmpresa
                 AND A.Ativo = 1
                 AND AC.Ativo = 1
                 AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                 AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
                 AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
                 AND (@IdBandeira IS NULL OR ',' + @IdBandeira + ',' LIKE '%,' + CAST(C.IdBandeira AS VARCHAR(10)) + ',%')
                 AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
                 AND (@IdUsuarios IS NULL OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')) V ON 1 = 1
    GROUP BY T.Ordem, T.Nome
    ORDER BY T.Ordem
END
