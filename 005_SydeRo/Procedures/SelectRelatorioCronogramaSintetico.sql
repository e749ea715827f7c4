CREATE PROCEDURE [dbo].[SelectRelatorioCronogramaSintetico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- The schedules' summary: per user and schedule, the tasks planned on the user's agenda days in
    -- the period, those answered and the share answered in percent, for the listed companies (else
    -- the user's company), narrowed by the user's current role, the user list and the schedule's
    -- client (an empty list: all); by user and schedule.
    SELECT U.Nome AS Usuario, FC.Nome AS Cronograma, C.Nome AS Cliente, COUNT(*) AS Planejadas, COUNT(R.Id) AS Realizadas,
           COUNT(R.Id) * 100 / COUNT(*) AS Percentual
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                       WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
    WHERE TA.Ativo = 1 AND FT.Ativo = 1 AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE) AND (ISNULL(@IdEmpresas, '') = '' AND FC.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    GROUP BY U.Id, U.Nome, FC.Id, FC.Nome, C.Nome
    ORDER BY U.Nome, FC.Nome
END
