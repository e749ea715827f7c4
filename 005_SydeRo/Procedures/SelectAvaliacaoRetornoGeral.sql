CREATE PROCEDURE [dbo].[SelectAvaliacaoRetornoGeral]
    @IdAvaliacao INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's evaluation with the number of questions answered in it.
    SELECT A.Id, A.Id AS IdAvaliacao,
           (SELECT COUNT(*) FROM [dbo].[AvaliacaoClienteQuestionario] Q WHERE Q.IdAvaliacao = A.Id AND Q.Ativo = 1) AS TotalRespondido,
           A.Ativo
    FROM [dbo].[Avaliacao] A
    WHERE A.Id = @IdAvaliacao
      AND A.IdEmpresa = @IdEmpresa
END
