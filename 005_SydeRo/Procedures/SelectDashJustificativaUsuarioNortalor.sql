CREATE PROCEDURE [dbo].[SelectDashJustificativaUsuarioNortalor]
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
    -- The justifications sent by the company's users for store visits of their agenda days in the
    -- period, counted per user (by name).
    -- The lists (ids joined by commas, NULL for all) narrow them by the store's bandeira's rede,
    -- the store and the user.
    SELECT U.Nome AS Usuario, COUNT(*) AS Qtde
    FROM [dbo].[AgendaJustificativa] J
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = J.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira

    WHERE U.IdEmpresa = @IdEmpresa
      AND J.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdRede IS NULL OR ',' + @IdRede + ',' LIKE '%,' + CAST(B.IdRede AS VARCHAR(10)) + ',%')
      AND (@IdCliente IS NULL OR ',' + @IdCliente + ',' LIKE '%,' + CAST(C.Id AS VARCHAR(10)) + ',%')
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(J.IdUsuario AS VARCHAR(10)) + ',%')
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome
END
