CREATE PROCEDURE [dbo].[SelectJustificativaAprovacaoPorId]
    @IdAgendaJustificativa INT
AS
BEGIN
    -- One justification of a missed client visit, with user, client, kind, status and approver.
    SELECT J.Id, J.IdAgenda, J.IdUsuario, U.Nome AS Usuario, J.IdCliente, C.Nome AS Cliente, J.Endereco,
           J.Justificativa, J.IdJsonRetorno, J.TipoJustificativa, J.IdTipoAgendaJustificativa, T.Nome AS TipoAgendaJustificativa,
           J.IdUsuarioAprovador, AP.Nome AS UsuarioAprovador, J.IdStatus, S.Nome AS Status, J.IdUsuarioLogado,
           J.JustificativaAprovador, J.DataAprovador, J.Ativo, J.DataInclusao
    FROM [dbo].[AgendaJustificativa] J
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = J.IdCliente
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    LEFT JOIN [dbo].[Usuario] AP ON AP.Id = J.IdUsuarioAprovador
    LEFT JOIN [dbo].[Valor] S ON S.Id = J.IdStatus
    WHERE J.Id = @IdAgendaJustificativa
END
