CREATE PROCEDURE [dbo].[SelectRelatorioAgendaClienteFendaren]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The client agenda of the company's users in the period (whole days), by day, user and visit
    -- order: each store planned in an agenda day (active), with the user, the store, the first
    -- check-in and last check-out the user made there that day and whether it was visited. @IdUsuario
    -- (user ids joined by commas, NULL or empty: all) narrows the users.
    SELECT CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS Data, U.Nome AS Usuario, C.Codigo AS CodigoCliente, C.Nome AS Cliente, UCA.OrdemVisita,
           V.CheckIn, V.CheckOut, CASE WHEN V.CheckIn IS NULL THEN 'Não' ELSE 'Sim' END AS Realizada
    FROM [dbo].[Agenda] AG
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UCL.IdCliente
    OUTER APPLY (SELECT MIN(AC.CheckIn) AS CheckIn, MAX(AC.CheckOut) AS CheckOut
                 FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                 WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = C.Id AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) V
    WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY CAST(AG.DataReferencia AS DATE), U.Nome, U.Id, UCA.OrdemVisita, UCA.Id
END
