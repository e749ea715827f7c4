CREATE PROCEDURE [dbo].[SelectSolicitacaoExternaPDF]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdStatus VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The external requests of SelectSolicitacaoExterna (same period, status and filter) for the
    -- PDF: one row an answered question of each (a request with none: one row with no question),
    -- newest request first, its questions in their order.
    SELECT X.Id, U.Nome AS Usuario, X.QRCode, X.Metragem, X.Tarefa, S.Nome AS Status, AP.Justificativa, X.DataInclusao,
           AP.DataInclusao AS DataAtualizacao, Q.Nome AS Questionario, ISNULL(RQ.Resposta, CR.Nome) AS Resposta,
           CAST(Q.Ordem AS VARCHAR(10)) AS Ordem
    FROM (SELECT R.Id, R.DataInclusao, T.QRCode, T.Descricao AS Tarefa, R.Metragem,
                 ISNULL((SELECT TOP 1 AP.IdStatus FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP WHERE AP.IdRespostaFacilitiesCronogramaTarefas = R.Id AND AP.Ativo = 1 ORDER BY AP.Id DESC), 10101) AS IdStatus,
                 (SELECT TOP 1 AP.Id FROM [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP
                  WHERE AP.IdRespostaFacilitiesCronogramaTarefas = R.Id AND AP.Ativo = 1 ORDER BY AP.Id DESC) AS IdAprovacao
          FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
          WHERE R.IdEmpresa = @IdEmpresa
            AND R.Ativo = 1
            AND R.IdUsuario IS NULL
            AND R.DataInclusao >= CAST(@DataInicio AS DATE) AND R.DataInclusao < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))) X
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasAprovacao] AP ON AP.Id = X.IdAprovacao
    LEFT JOIN [dbo].[Usuario] U ON U.Id = AP.IdUsuario
    LEFT JOIN [dbo].[Valor] S ON S.Id = X.IdStatus
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefasQuestionario] RQ ON RQ.IdRespostaFacilitiesCronogramaTarefas = X.Id AND RQ.Ativo = 1
    LEFT JOIN [dbo].[Questionario] Q ON Q.Id = RQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = RQ.IdCriterio
    WHERE ISNULL(@IdStatus, '') = '' OR ',' + @IdStatus + ',' LIKE '%,' + CAST(X.IdStatus AS VARCHAR(10)) + ',%'
    ORDER BY X.DataInclusao DESC, X.Id DESC, Q.Ordem, RQ.Id
END
