CREATE PROCEDURE [dbo].[SelectDashTempoLojaPorUsuarioNortalor]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdTipoCargo INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The average time in store (minutes from check-in to check-out) of the visits done in the
    -- period by the company's users, per user (by name).
    -- The lists (ids joined by commas, NULL for all) narrow them by the store's bandeira's rede,
    -- the store and the user.
    SELECT U.Nome AS Usuario, N'Tempo médio' AS Titulo, CAST(AVG(1.0 * DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut)) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome
END
