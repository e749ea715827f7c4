CREATE PROCEDURE [dbo].[SelectContadoresRespostaAvaliacaoCheckList]
    @IdEmpresa INT,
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
    -- how many routines (forms) were answered in them.
    SELECT COUNT(*) AS Total
    FROM (SELECT DISTINCT A.Id, U.Nome AS Usuario, F.Id AS IdFormulario, F.Nome AS Rotina, S.IdTipoStatusAvaliacao AS Status, A.DataRealizacao
          FROM [dbo].[Avaliacao] A
          INNER JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT MAX(S1.Id) FROM [dbo].[AvaliacaoStatus] S1 WHERE S1.IdAvaliacao = A.Id AND S1.Ativo = 1)
          INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
          INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
          INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
          INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
          WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
            AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
            AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
            AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)) X
END
