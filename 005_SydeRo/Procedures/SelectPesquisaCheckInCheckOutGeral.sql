CREATE PROCEDURE [dbo].[SelectPesquisaCheckInCheckOutGeral]
    @IdEmpresa INT
AS
BEGIN
    -- Every client visit of the company's evaluations: check-in, check-out and minutes spent.
    SELECT CAST(AC.CheckIn AS DATE) AS Data, U.Nome AS Executor, C.Codigo AS CodigoCliente, C.Nome AS Cliente,
           AC.CheckIn, AC.CheckOut, DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut) AS Minutos
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
    ORDER BY AC.CheckIn, AC.Id
END
