CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoSolicitacaoExternaIxrano]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The satisfaction survey of the company's external requests (schedule tasks with a request
    -- status: 10100 attended, 10101 pending, 10102 not attended): each question answered in the
    -- answers given to them in the period (whole days), with the day, the building (the schedule's
    -- client), the request, its status, the answering user, the question, the answer and its grade;
    -- by answer and question order. @IdUsuarioLogado is the user asking.
    SELECT CONVERT(VARCHAR(10), R.DataInicio, 103) AS Data, C.Nome AS Cliente, T.Descricao AS Solicitacao, V.Nome AS Status, U.Nome AS Usuario,
           QU.Nome AS Questionario, ISNULL(Q.Resposta, CT.Nome) AS Resposta, Q.Nota
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas AND T.IdStatusTarefa IN (10100, 10101, 10102)
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[Valor] V ON V.Id = T.IdStatusTarefa
    LEFT JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    INNER JOIN [dbo].[RespostaFacilitiesCronogramaTarefasQuestionario] Q ON Q.IdRespostaFacilitiesCronogramaTarefas = R.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CT ON CT.Id = Q.IdCriterio
    WHERE FC.IdEmpresa = @IdEmpresa AND R.Ativo = 1
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY R.DataInicio, R.Id, QU.Ordem, Q.Id
END
