CREATE PROCEDURE [dbo].[SelectUsuarioClienteAgendaJustificativaCliente]
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The store visits scheduled on the listed users' agenda days in the period that were justified
    -- (a justification for that agenda day and store); by day, user and store.
    SELECT UCA.Id AS IdUsuarioClienteAgenda, CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS DataReferencia, U.Nome AS Usuario, C.Nome AS Cliente
    FROM [dbo].[UsuarioClienteAgenda] UCA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = UCA.IdAgenda
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UCA.Ativo = 1 AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(AG.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
      AND EXISTS (SELECT 1 FROM [dbo].[AgendaJustificativa] J WHERE J.IdAgenda = AG.Id AND J.IdCliente = UC.IdCliente AND J.Ativo = 1)
    ORDER BY AG.DataReferencia, U.Nome, C.Nome
END
