CREATE PROCEDURE [dbo].[InsertPontuacaoGameUsuario]
    @IdUsuario INT,
    @IdIndicador INT,
    @IdAvaliacao INT,
    @Aderencia DECIMAL(18, 2)
AS
BEGIN
    -- The game points the user earns for the indicator: for each active points rule of the
    -- user's company for that indicator (PontuacaoGame) whose range holds the adherence, one
    -- entry of the rule's points dated today. @IdAvaliacao is the id of what earned them (an
    -- evaluation, a quiz), which the entry has no column for.
    INSERT INTO [dbo].[PontuacaoGameUsuario] (IdPontuacaoGame, IdUsuario, Pontuacao, DataReferencia, Ativo, DataInclusao)
    SELECT G.Id, @IdUsuario, G.Pontuacao, GETDATE(), 1, GETDATE()
    FROM [dbo].[PontuacaoGame] G
    INNER JOIN [dbo].[Usuario] U ON U.Id = @IdUsuario AND U.IdEmpresa = G.IdEmpresa
    WHERE G.IdIndicador = @IdIndicador
      AND G.Ativo = 1
      AND @Aderencia BETWEEN G.ValorMinimo AND G.ValorMaximo
END
