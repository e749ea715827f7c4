CREATE PROCEDURE [dbo].[InsertCalculoNotaQuizInterativo]
    @IdQuizInterativo INT
AS
BEGIN
    -- The quiz's grade from its active answers, the points they earned; a quiz sent without
    -- answers keeps the grade the app sent.
    UPDATE [dbo].[QuizInterativo]
    SET Nota = (SELECT SUM(R.Pontuacao) FROM [dbo].[QuizInterativoResposta] R WHERE R.IdQuizInterativo = @IdQuizInterativo AND R.Ativo = 1),
        DataAtualizacao = GETDATE()
    WHERE Id = @IdQuizInterativo
      AND EXISTS (SELECT 1 FROM [dbo].[QuizInterativoResposta] R WHERE R.IdQuizInterativo = @IdQuizInterativo AND R.Ativo = 1)
END
