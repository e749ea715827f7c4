CREATE PROCEDURE [dbo].[SelectRelatorioMetragem]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The metres of the schedule tasks answered in the period in the company's schedules: per answer,
    -- the client, the task, the user, the metres the task plans and those done, narrowed by the
    -- client's chain and banner, the client and the user (an empty list: all); by start.
    SELECT CONVERT(VARCHAR(10), R.DataInicio, 103) AS Data, C.Nome AS Cliente, FC.Nome AS Cronograma, FT.Descricao AS Tarefa, U.Nome AS Usuario,
           FT.Metragem AS MetragemPrevista, R.Metragem AS MetragemRealizada
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    WHERE R.Ativo = 1 AND FC.IdEmpresa = @IdEmpresa
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY R.DataInicio, R.Id
END
