CREATE PROCEDURE [dbo].[SelectAgendaCarteiraCliente]
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The user's active client visits in the month of @DataReferencia, by day and visit order.
    SELECT UCA.Id AS IdUsuarioClienteAgenda, A.IdUsuario, UC.IdCliente, A.DataReferencia,
           CONVERT(VARCHAR(5), A.DataReferencia, 103) AS DiaMes, UCA.OrdemVisita, C.Nome AS Cliente, UCA.IdTipoAgendaRoteiro
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND UCA.Ativo = 1
      AND YEAR(A.DataReferencia) = YEAR(@DataReferencia)
      AND MONTH(A.DataReferencia) = MONTH(@DataReferencia)
    ORDER BY A.DataReferencia, UCA.OrdemVisita
END
