CREATE PROCEDURE [dbo].[SelectPesquisaCheckInCheckOutDia]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The client visits of the company's evaluations checked in during the period: check-in,
    -- check-out and minutes spent.
    SELECT CAST(AC.CheckIn AS DATE) AS Data, U.Nome AS Executor, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           AC.CheckIn, AC.CheckOut, DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut) AS Minutos
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY AC.CheckIn, AC.Id
END
