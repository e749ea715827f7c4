CREATE PROCEDURE [dbo].[SelectAgendaIntegracaoGoogle]
    @IdUsuarioClienteAgenda INT
AS
BEGIN
    -- One agenda entry as a calendar event: its id, the visit (client's name) as description,
    -- the user's e-mail as the calendar and the agenda's day.
    SELECT CAST(UA.Id AS VARCHAR(20)) AS IdUsuarioClienteAgenda, C.Nome AS Descricao,
           U.Email, A.DataReferencia AS Data
    FROM [dbo].[UsuarioClienteAgenda] UA
    INNER JOIN [dbo].[Agenda] A ON A.Id = UA.IdAgenda
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UA.IdUsuarioCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UA.Id = @IdUsuarioClienteAgenda
END
