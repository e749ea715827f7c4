CREATE PROCEDURE [dbo].[SelectUsuarioCanal]
    @IdUsuario INT
AS
BEGIN
    -- The user's current (active, not ended) links to active channels.
    SELECT L.Id, L.Ativo, L.IdUsuario, L.IdCanal
    FROM [dbo].[UsuarioCanal] L
    INNER JOIN [dbo].[Canal] X ON X.Id = L.IdCanal
    WHERE L.IdUsuario = @IdUsuario
      AND L.Ativo = 1
      AND L.DataFim IS NULL
      AND X.Ativo = 1
    ORDER BY X.Nome
END
