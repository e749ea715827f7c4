CREATE PROCEDURE [dbo].[SelectAvaliacaoRetornoGeralDetalhado]
    @IdAvaliacao INT,
    @IdEmpresa INT
AS
BEGIN
    -- Per step of the questions answered in the company's evaluation: the answers, the share of
    -- right answers (0–100) and the sum of their grades, by step name.
    SELECT P.Id, P.Id AS IdPasso, P.Nome AS Passo, COUNT(*) AS TotalRespondido,
           CAST(SUM(CASE WHEN R.Correta = 1 THEN 1 ELSE 0 END) * 100.0 / COUNT(*) AS DECIMAL(18, 2)) AS Aderencia,
           SUM(R.Nota) AS NotaTotal
    FROM [dbo].[AvaliacaoClienteQuestionario] R
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = R.IdAvaliacao
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
    INNER JOIN [dbo].[Passo] P ON P.Id = Q.IdPasso
    WHERE R.IdAvaliacao = @IdAvaliacao
      AND A.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    GROUP BY P.Id, P.Nome
    ORDER BY P.Nome
END
