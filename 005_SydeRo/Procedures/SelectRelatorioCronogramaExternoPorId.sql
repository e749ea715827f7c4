CREATE PROCEDURE [dbo].[SelectRelatorioCronogramaExternoPorId]
    @IdFacilitiesCronogramaTarefas INT,
    @IdEmpresa INT
AS
BEGIN
    -- One answer of a schedule's task for the e-mail report (the caller passes the answer's id):
    -- the task's QR code and description, the metres, and each active questionnaire answer (the
    -- text, else the criterion's name) in questionnaire order, with when it was answered.
    SELECT ISNULL(R.QRCode, FT.QRCode) AS QRCode, FT.Descricao, ISNULL(R.Metragem, FT.Metragem) AS Metragem,
           Q.Nome AS Questionario, ISNULL(RQ.Resposta, C.Nome) AS Resposta, R.DataInclusao
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[RespostaFacilitiesCronogramaTarefasQuestionario] RQ ON RQ.IdRespostaFacilitiesCronogramaTarefas = R.Id AND RQ.Ativo = 1
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = RQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] C ON C.Id = RQ.IdCriterio
    WHERE R.Id = @IdFacilitiesCronogramaTarefas
      AND R.IdEmpresa = @IdEmpresa
    ORDER BY Q.Ordem, RQ.Id
END
