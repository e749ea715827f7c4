CREATE PROCEDURE [dbo].[SelectNotificacaoHistorico]
    @IdUsuario INT,
    @ProximoRegistro INT
AS
BEGIN
    -- The user's active notifications, newest first, from the one after the first @ProximoRegistro on.
    SELECT N.Titulo, N.Mensagem, N.Data
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY X.DataInclusao DESC, X.Id DESC) AS Registro, X.Titulo, X.Mensagem, X.DataInclusao AS Data
          FROM [dbo].[Notificacao] X
          WHERE X.IdUsuario = @IdUsuario
            AND X.Ativo = 1) N
    WHERE N.Registro > @ProximoRegistro
    ORDER BY N.Registro
END
