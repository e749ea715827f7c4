CREATE PROCEDURE [dbo].[SelectDetalheRanking]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoDetalheRanking INT
AS
BEGIN
    -- The user's active points in the company: each record with its date (7300, detailed) or one
    -- row per indicator with their sum and no date (7301, grouped), newest or largest first, each
    -- with the indicator's name and the company's level that the user's total points reach.
    SELECT P.IdUsuario, SUM(P.Pontos) AS Pontos, P.IdTipoIndicadorGamefication AS IdTipoIndicador,
           @IdTipoDetalheRanking AS IdTipoDetalheRanking, MAX(NV.Nome) AS NomeNivel, T.Nome AS Indicador,
           MAX(N.IdTipoNivel) AS IdTipoNivel,
           CASE WHEN @IdTipoDetalheRanking = 7301 THEN NULL ELSE P.DataInclusao END AS Data
    FROM [dbo].[Pontuacao] P
    LEFT JOIN [dbo].[TipoIndicadorGamefication] T ON T.Id = P.IdTipoIndicadorGamefication
    LEFT JOIN [dbo].[NivelGame] N ON N.IdEmpresa = @IdEmpresa AND N.Ativo = 1
         AND (SELECT SUM(S.Pontos) FROM [dbo].[Pontuacao] S
              WHERE S.IdUsuario = @IdUsuario AND S.IdEmpresa = @IdEmpresa AND S.Ativo = 1) BETWEEN N.PontuacaoMinima AND N.PontuacaoMaxima
    LEFT JOIN [dbo].[Valor] NV ON NV.Id = N.IdTipoNivel
    WHERE P.IdUsuario = @IdUsuario
      AND P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
    GROUP BY P.IdUsuario, P.IdTipoIndicadorGamefication, T.Nome,
             CASE WHEN @IdTipoDetalheRanking = 7301 THEN NULL ELSE P.DataInclusao END,
             CASE WHEN @IdTipoDetalheRanking = 7301 THEN 0 ELSE P.Id END
    ORDER BY CASE WHEN @IdTipoDetalheRanking = 7301 THEN NULL ELSE P.DataInclusao END DESC, SUM(P.Pontos) DESC
END
