CREATE PROCEDURE [dbo].[SelectRelatorioFechamentoSomatoria]
    @IdCargo VARCHAR(MAX) = NULL,
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The closing totals of the period per executor: the evaluations made, the visits and the days
    -- worked, narrowed by the branch, promoter and role lists (an empty list: all).
    SELECT FI.Nome AS Filial, U.Nome AS Executor, CG.Nome AS Cargo, COUNT(DISTINCT A.Id) AS Avaliacoes,
           COUNT(AC.Id) AS Visitas, COUNT(DISTINCT CAST(A.DataRealizacao AS DATE)) AS Dias
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    GROUP BY FI.Nome, U.Nome, CG.Nome
    ORDER BY Executor
END
