CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoCheckList]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's check-list evaluations (those with a status) made in the period, narrowed by the
    -- evaluation's regional, branch and executor's role and the executor list (an empty list: all):
    -- each question answered with its form, the answer and the observation noted on the question,
    -- with the evaluation's status; by evaluation and question order.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, U.Nome AS Executor, C.Nome AS Cliente, V.Nome AS Status,
           F.Nome AS Formulario, QU.Nome AS Questionario, Q.Resposta,
           (SELECT MAX(O.Observacao) FROM [dbo].[AvaliacaoStatusQuestionario] O WHERE O.IdAvaliacao = A.Id AND O.IdQuestionario = QU.Id AND O.Ativo = 1) AS Observacao
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT MAX(S1.Id) FROM [dbo].[AvaliacaoStatus] S1 WHERE S1.IdAvaliacao = A.Id AND S1.Ativo = 1)
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdTipoStatusAvaliacao
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, F.Nome, QU.Ordem, Q.Id
END
