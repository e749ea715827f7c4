CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaOnline]
    @IdAvaliacao INT
AS
BEGIN
    -- One evaluation (online survey) as it is read and mailed: one row an active answer, in the
    -- questions' order, with the evaluation's client, executor, status (named by the domain value
    -- of its code), evaluator and the evaluator's note on the question.
    SELECT A.Id AS IdAvaliacao, R.Id, C.Nome AS Cliente, E.Nome AS Executor, S.IdTipoStatusAvaliacao, V.Nome AS TipoStatusAvaliacao,
           AV.Nome AS Avaliador, S.DescricaoEmail, A.Nota, A.DataRealizacao, R.IdQuestionario, Q.Nome AS Questionario, Q.Ordem,
           ISNULL(R.Resposta, CR.Nome) AS Resposta, R.Nota AS NotaQuestionario,
           (SELECT TOP 1 SQ.Observacao FROM [dbo].[AvaliacaoStatusQuestionario] SQ WHERE SQ.IdAvaliacao = A.Id AND SQ.IdQuestionario = R.IdQuestionario
            AND SQ.Ativo = 1 ORDER BY SQ.Id DESC) AS Observacao
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] R ON R.IdAvaliacao = A.Id AND R.Ativo = 1
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = R.IdCriterio
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = R.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Usuario] E ON E.Id = A.IdExecutor
    LEFT JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT TOP 1 X.Id FROM [dbo].[AvaliacaoStatus] X WHERE X.IdAvaliacao = A.Id AND X.Ativo = 1 ORDER BY X.Id DESC)
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdTipoStatusAvaliacao
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = S.IdAvaliador
    WHERE A.Id = @IdAvaliacao
    ORDER BY Q.Ordem, Q.Id, R.Id
END
