CREATE PROCEDURE [dbo].[SelectUsuarioDiretoria]
    @IdUsuario INT
AS
BEGIN
    -- The user's current (active, not ended) links to active directorates.
    SELECT L.Id, L.Ativo, L.IdUsuario, L.IdDiretoria
    FROM [dbo].[UsuarioDiretoria] L
    INNER JOIN [dbo].[Diretoria] X ON X.Id = L.IdDiretoria
    WHERE L.IdUsuario = @IdUsuario
      AND L.Ativo = 1
      AND L.DataFim IS NULL
      AND X.Ativo = 1
    ORDER BY X.Nome
END
