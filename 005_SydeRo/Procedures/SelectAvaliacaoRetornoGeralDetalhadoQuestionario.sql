CREATE PROCEDURE [dbo].[SelectAvaliacaoRetornoGeralDetalhadoQuestionario]
    @IdAvaliacao INT,
    @IdPasso INT,
    @IdEmpresa INT
AS
BEGIN
    -- The answers given in the company's evaluation to the questions of the step (with how many
    -- answers each question has), in the questions' order; Texto marks a text question (501).
    SELECT R.Id, Q.Id AS IdQuestionario, Q.Nome AS Questionario, COUNT(*) OVER (PARTITION BY Q.Id) AS TotalRespondido,
           CAST(CASE WHEN Q.IdTipoQuestionario = 501 THEN 1 ELSE 0 END AS BIT) AS Texto, R.Resposta
    FROM [dbo].[AvaliacaoClienteQuestionario] R
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = R.IdAvaliacao
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
    WHERE R.IdAvaliacao = @IdAvaliacao
      AND Q.IdPasso = @IdPasso
      AND A.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    ORDER BY Q.Ordem, Q.Nome, R.Id
END
