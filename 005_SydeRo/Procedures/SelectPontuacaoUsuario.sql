CREATE PROCEDURE [dbo].[SelectPontuacaoUsuario]
    @IdUsuario INT
AS
BEGIN
    -- The user's active game points (PontuacaoGameUsuario) of this month and of all time.
    SELECT ISNULL(SUM(CASE WHEN YEAR(P.DataReferencia) = YEAR(GETDATE()) AND MONTH(P.DataReferencia) = MONTH(GETDATE()) THEN P.Pontuacao ELSE 0 END), 0) AS PontuacaoMensal,
           ISNULL(SUM(P.Pontuacao), 0) AS PontuacaoGeral
    FROM [dbo].[PontuacaoGameUsuario] P
    WHERE P.IdUsuario = @IdUsuario
      AND P.Ativo = 1
END
