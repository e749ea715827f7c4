CREATE PROCEDURE [dbo].[SelectPontuacaoUsuarioDetalhado]
    @IdUsuario INT
AS
BEGIN
    -- The user's active game points summed per indicator of their points rule (PontuacaoGame), by name.
    SELECT V.Nome AS Indicador, SUM(P.Pontuacao) AS Pontuacao
    FROM [dbo].[PontuacaoGameUsuario] P
    INNER JOIN [dbo].[PontuacaoGame] G ON G.Id = P.IdPontuacaoGame
    INNER JOIN [dbo].[Valor] V ON V.Id = G.IdIndicador
    WHERE P.IdUsuario = @IdUsuario
      AND P.Ativo = 1
    GROUP BY V.Nome
    ORDER BY V.Nome
END
