CREATE PROCEDURE [dbo].[SelectExtratoQuizInterativoApp]
    @IdQuizInterativo INT
AS
BEGIN
    -- The quiz's statement: its phase and grade, and each active question of the phase in order
    -- with the points the quiz's answers to it earned.
    SELECT F.Nome AS Fase, Q.Nota AS NotaFase, P.Descricao AS Pergunta,
           ISNULL((SELECT SUM(R.Pontuacao) FROM [dbo].[QuizInterativoResposta] R
                   WHERE R.IdQuizInterativo = Q.Id AND R.IdPergunta = P.Id AND R.Ativo = 1), 0) AS NotaPergunta
    FROM [dbo].[QuizInterativo] Q
    INNER JOIN [dbo].[Fase] F ON F.Id = Q.IdFase
    LEFT JOIN [dbo].[Pergunta] P ON P.IdFase = F.Id AND P.Ativo = 1
    WHERE Q.Id = @IdQuizInterativo
    ORDER BY P.Ordem, P.Id
END
