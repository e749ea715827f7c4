CREATE PROCEDURE [dbo].[SelectRelatorioCheckListDeVisita]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The check-list of the store visits of the company's evaluations made in the period: each
    -- question answered in the visit with its form, step and answer, narrowed by the evaluation's
    -- hierarchy and promoter lists (an empty list: all); by visit and question order.
    SELECT CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, U.Nome AS Executor, FI.Nome AS Filial, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           AC.CheckIn, AC.CheckOut, F.Nome AS Formulario, P.Nome AS Passo, QU.Nome AS Questionario, Q.Resposta
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacaoCliente = AC.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Passo] P ON P.Id = QU.IdPasso
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY AC.CheckIn, AC.Id, F.Nome, QU.Ordem, Q.Id
END
