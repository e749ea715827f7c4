CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoPesquisaQuestionarioNortalor]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdFormulario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdExecutor VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The answers to the questions of one evaluative form in the company's evaluations made in the
    -- period,
    -- narrowed by the evaluation's directorate, regional, branch and executor's role, the executor,
    -- and the store, its banner and chain (an empty list: all); by evaluation and question order.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, FI.Nome AS Filial, U.Nome AS Executor, C.Codigo AS CodigoCliente, C.Nome AS Cliente, QU.Nome AS Questionario, Q.Resposta, Q.Nota
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND F.Id = @IdFormulario AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdExecutor, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdExecutor + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, QU.Ordem, Q.Id
END
