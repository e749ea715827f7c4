CREATE PROCEDURE [dbo].[SelectExisteDeslocamento]
    @guid NVARCHAR(100),
    @DataReferencia NVARCHAR(20),
    @IdUsuario INT
AS
BEGIN
    -- Whether the user's time-clock day (DataReferencia) with this GUID was already received.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Deslocamento] D WHERE D.GUID = @guid AND D.DataReferencia = @DataReferencia AND D.IdUsuario = @IdUsuario) THEN 1 ELSE 0 END AS BIT)
END
