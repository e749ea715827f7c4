CREATE PROCEDURE [dbo].[SelectSolicitacaoExternaPorId]
    @Id INT
AS
BEGIN
    -- One external request (an answer of a schedule task) with its task, the status its last
    -- active approval gave (none: Pendente 10101), who gave it and why, one row an answered
    -- question in their order (none: one row with no question).
    SELECT R.Id, U.Nome AS Usuario, T.QRCode, R.Metragem, T.Descricao AS Tarefa, S.Nome AS Status, AP.Justificativa, R.DataInclusao,
           AP.DataInclusao AS DataAtualizacao, Q.Nome AS Questionario, ISNULL(RQ.Resposta, CR.Nome) AS Resposta,
           CAST(Q.Ordem AS VARCHAR(10)) AS Ordem
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP ON AP.Id = (SELECT TOP 1 A2.Id FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] A2
                                                                              WHERE A2.IdRespostaFacilitiesCronogramaTarefas = R.Id AND A2.Ativo = 1 ORDER BY A2.Id DESC)
    LEFT JOIN [dbo].[Usuario] U ON U.Id = AP.IdUsuario
    LEFT JOIN [dbo].[Valor] S ON S.Id = ISNULL(AP.IdStatus, 10101)
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasQuestionario] RQ ON RQ.IdRespostaFacilitiesCronogramaTarefas = R.Id AND RQ.Ativo = 1
    LEFT JOIN [dbo].[Questionario] Q ON Q.Id = RQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = RQ.IdCriterio
    WHERE R.Id = @Id
    ORDER BY Q.Ordem, RQ.Id
END
