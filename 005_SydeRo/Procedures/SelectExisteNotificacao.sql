CREATE PROCEDURE [dbo].[SelectExisteNotificacao]
    @GUID NVARCHAR(100),
    @IdTipoCorpoNotificacao INT
AS
BEGIN
    -- Whether a notification of this body type with this GUID was already sent (a retried request
    -- must not push twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Notificacao] N
                                  WHERE N.GUID = @GUID AND N.IdTipoCorpoNotificacao = @IdTipoCorpoNotificacao)
                THEN 1 ELSE 0 END AS BIT)
END
