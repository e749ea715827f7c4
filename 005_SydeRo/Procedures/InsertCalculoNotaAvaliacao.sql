CREATE PROCEDURE [dbo].[InsertCalculoNotaAvaliacao]
    @IdAvaliacao INT
AS
BEGIN
    -- The evaluation's grade: each visited client's grade is the average of the grades of its
    -- active answers, and the evaluation's the average of all its active answers.
    UPDATE [dbo].[AvaliacaoCliente]
    SET Nota = ISNULL((SELECT AVG(Q.Nota) FROM [dbo].[AvaliacaoClienteQuestionario] Q
                       WHERE Q.IdAvaliacaoCliente = [dbo].[AvaliacaoCliente].Id AND Q.Ativo = 1), 0)
    WHERE IdAvaliacao = @IdAvaliacao

    UPDATE [dbo].[Avaliacao]
    SET Nota = ISNULL((SELECT AVG(Q.Nota) FROM [dbo].[AvaliacaoClienteQuestionario] Q
                       WHERE Q.IdAvaliacao = @IdAvaliacao AND Q.Ativo = 1), 0)
    WHERE Id = @IdAvaliacao
END
