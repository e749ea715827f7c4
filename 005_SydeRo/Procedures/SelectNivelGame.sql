CREATE PROCEDURE [dbo].[SelectNivelGame]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active game levels from the lowest, numbered from 1, with the level type's
    -- name and the points that reach it.
    SELECT N.Id, N.Ativo, V.Nome, CONVERT(VARCHAR(20), N.PontuacaoMinima) AS Pontuacao, N.IdTipoNivel,
           ROW_NUMBER() OVER (ORDER BY N.PontuacaoMinima, N.Id) AS Ordem
    FROM [dbo].[NivelGame] N
    INNER JOIN [dbo].[Valor] V ON V.Id = N.IdTipoNivel
    WHERE N.IdEmpresa = @IdEmpresa
      AND N.Ativo = 1
    ORDER BY N.PontuacaoMinima, N.Id
END
