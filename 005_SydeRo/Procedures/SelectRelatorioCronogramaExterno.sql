CREATE PROCEDURE [dbo].[SelectRelatorioCronogramaExterno]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The schedule tasks answered in the period in the company's schedules, for the client: the
    -- schedule, the task, the user, start, end and metres, narrowed by the user's current role, the
    -- user list and the schedule's client (an empty list: all); by start.
    SELECT CONVERT(VARCHAR(10), R.DataInicio, 103) AS Data, C.Nome AS Cliente, FC.Nome AS Cronograma, FT.Descricao AS Tarefa, U.Nome AS Usuario,
           R.DataInicio AS Inicio, R.DataTermino AS Termino, R.Metragem
    FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    WHERE R.Ativo = 1 AND FC.IdEmpresa = @IdEmpresa
      AND CAST(R.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY R.DataInicio, R.Id
END
