CREATE PROCEDURE [dbo].[SelectRetornoCoachingPDF]
    @IdAvaliacao INT
AS
BEGIN
    -- One row per question answered in the evaluation, for its PDF: the branch, the coach (executor)
    -- and the person coached, the question with its form, step, grade, order and answer, the
    -- evaluation's observation and day, and the store visited; the signatures are not kept.
    SELECT FI.Nome AS Filial, U.Nome AS Superior, AV.Nome AS Subordinado, QU.Nome AS NomeQuestionario, QU.Id AS IdQuestionario, QU.IdFormulario,
           QU.IdPasso, ISNULL(Q.Nota, 0) AS Nota, QU.Ordem, A.Observacao, Q.Resposta, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS DataInclusao,
           NULL AS AssSupervisor, NULL AS AssPromotor, C.Nome AS Cliente
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = A.IdAvaliado
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.Id = @IdAvaliacao AND A.Ativo = 1
    ORDER BY QU.IdPasso, QU.Ordem, Q.Id
END
