CREATE PROCEDURE [dbo].[SelectRetornoAvaliacao]
    @IdEmpresa INT,
    @IdPromotor INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The store visits of the company's evaluations the promoter made in the period: the evaluation,
    -- the promoter, the store, the day and the hour; by time.
    SELECT CAST(A.Id AS VARCHAR(10)) AS IdPesquisa, U.Nome AS Usuario, C.Nome AS Cliente, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS DataPesquisa,
           CONVERT(VARCHAR(5), A.DataRealizacao, 108) AS HoraPesquisa
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdPromotor
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdPromotor = @IdPromotor AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY A.DataRealizacao, A.Id
END
