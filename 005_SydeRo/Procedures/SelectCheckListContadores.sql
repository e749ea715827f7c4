CREATE PROCEDURE [dbo].[SelectCheckListContadores]
    @IdEmpresa INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's check-list evaluations (those with a status) made in the period, narrowed by the
    -- evaluation's regional, branch and executor's role and the executor list (an empty list: all):
    -- how many.
    SELECT COUNT(*) AS Total
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT MAX(S1.Id) FROM [dbo].[AvaliacaoStatus] S1 WHERE S1.IdAvaliacao = A.Id AND S1.Ativo = 1)
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
END
