CREATE PROCEDURE [dbo].[SelectUsuarioRegional]
    @IdUsuario INT
AS
BEGIN
    -- The user's current (active, not ended) links to active regions.
    SELECT L.Id, L.Ativo, L.IdUsuario, L.IdRegional
    FROM [dbo].[UsuarioRegional] L
    INNER JOIN [dbo].[Regional] X ON X.Id = L.IdRegional
    WHERE L.IdUsuario = @IdUsuario
      AND L.Ativo = 1
      AND L.DataFim IS NULL
      AND X.Ativo = 1
    ORDER BY X.Nome
END
