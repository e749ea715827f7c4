CREATE PROCEDURE [dbo].[SelectPontuacaoRankApp]
    @IdUsuario INT
AS
BEGIN
    -- The rankings of the active users who share the user's current role (IdTipoRank 1), branch
    -- (2), regional (3) or directorate (4), by their active game points of all time (most first,
    -- ties sharing a position), marking the user.
    SELECT R.IdTipoRank, R.IdUsuario, R.Nome, R.Pontuacao,
           CAST(RANK() OVER (PARTITION BY R.IdTipoRank ORDER BY R.Pontuacao DESC) AS INT) AS Posicao,
           CAST(CASE WHEN R.IdUsuario = @IdUsuario THEN 1 ELSE 0 END AS BIT) AS UsuarioLogado
    FROM (SELECT G.IdTipoRank, U.Id AS IdUsuario, U.Nome,
                 ISNULL((SELECT SUM(P.Pontuacao) FROM [dbo].[PontuacaoGameUsuario] P WHERE P.IdUsuario = U.Id AND P.Ativo = 1), 0) AS Pontuacao
          FROM (SELECT DISTINCT 1 AS IdTipoRank, X.IdUsuario FROM [dbo].[UsuarioCargo] X INNER JOIN [dbo].[UsuarioCargo] M ON M.IdCargo = X.IdCargo
                WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND M.DataFim IS NULL AND X.Ativo = 1 AND X.DataFim IS NULL
                UNION
                SELECT 2, X.IdUsuario FROM [dbo].[UsuarioFilial] X INNER JOIN [dbo].[UsuarioFilial] M ON M.IdFilial = X.IdFilial
                WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND M.DataFim IS NULL AND X.Ativo = 1 AND X.DataFim IS NULL
                UNION
                SELECT 3, X.IdUsuario FROM [dbo].[UsuarioRegional] X INNER JOIN [dbo].[UsuarioRegional] M ON M.IdRegional = X.IdRegional
                WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND M.DataFim IS NULL AND X.Ativo = 1 AND X.DataFim IS NULL
                UNION
                SELECT 4, X.IdUsuario FROM [dbo].[UsuarioDiretoria] X INNER JOIN [dbo].[UsuarioDiretoria] M ON M.IdDiretoria = X.IdDiretoria
                WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND M.DataFim IS NULL AND X.Ativo = 1 AND X.DataFim IS NULL) G
          INNER JOIN [dbo].[Usuario] U ON U.Id = G.IdUsuario AND U.Ativo = 1) R
    ORDER BY R.IdTipoRank, Posicao, R.Nome
END
