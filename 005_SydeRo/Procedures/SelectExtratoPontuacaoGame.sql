CREATE PROCEDURE [dbo].[SelectExtratoPontuacaoGame]
    @IdUsuario INT
AS
BEGIN
    -- The user's game points summed per indicator of the points rule (PontuacaoGame), by name.
    SELECT V.Nome, SUM(P.Pontuacao) AS Acumulado
    FROM [dbo].[PontuacaoGameUsuario] P
    INNER JOIN [dbo].[PontuacaoGame] G ON G.Id = P.IdPontuacaoGame
    INNER JOIN [dbo].[Valor] V ON V.Id = G.IdIndicador
    WHERE P.IdUsuario = @IdUsuario
      AND P.Ativo = 1
    GROUP BY V.Nome
    ORDER BY V.Nome
END
