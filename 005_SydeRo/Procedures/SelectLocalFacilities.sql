CREATE PROCEDURE [dbo].[SelectLocalFacilities]
    @IdUsuario INT
AS
BEGIN
    -- The active facilities locations, by name (a location belongs to no company or user in the
    -- model, so every user sees them all).
    SELECT L.Id, L.Nome, L.Ativo, L.DataInclusao
    FROM [dbo].[LocalFacilities] L
    WHERE L.Ativo = 1
    ORDER BY L.Nome
END
