CREATE PROCEDURE [dbo].[SelectRelatorioVisita]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The store visits of the company's evaluations made in the period: the executor, role and
    -- branch, the store, the evaluation's kind, check-in, check-out and minutes spent, narrowed by
    -- the role, branch and promoter lists (an empty list: all); by check-in.
    SELECT CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data, U.Nome AS Executor, CG.Nome AS Cargo, FI.Nome AS Filial, C.Codigo AS CodigoCliente,
           C.Nome AS Cliente, TA.Nome AS TipoAvaliacao, AC.CheckIn, AC.CheckOut, DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut) AS Minutos
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAvaliacao
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY AC.CheckIn, AC.Id
END
