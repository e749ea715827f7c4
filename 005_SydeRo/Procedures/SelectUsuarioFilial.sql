CREATE PROCEDURE [dbo].[SelectUsuarioFilial]
    @IdUsuario INT
AS
BEGIN
    -- The user's current (active, not ended) links to active branches.
    SELECT L.Id, L.Ativo, L.IdUsuario, L.IdFilial
    FROM [dbo].[UsuarioFilial] L
    INNER JOIN [dbo].[Filial] X ON X.Id = L.IdFilial
    WHERE L.IdUsuario = @IdUsuario
      AND L.Ativo = 1
      AND L.DataFim IS NULL
      AND X.Ativo = 1
    ORDER BY X.Nome
END
