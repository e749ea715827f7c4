CREATE PROCEDURE [dbo].[SelectExisteLocalIntermediario]
    @guid NVARCHAR(100),
    @IdTipo INT,
    @IdTipoApontamento INT
AS
BEGIN
    -- Whether this time-clock punch (GUID, place type @IdTipo, in or out) was already received.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[LocalIntermediario] L WHERE L.GUID = @guid AND L.IdTipoLocalIntermediario = @IdTipo AND L.IdTipoApontamento = @IdTipoApontamento) THEN 1 ELSE 0 END AS BIT)
END
