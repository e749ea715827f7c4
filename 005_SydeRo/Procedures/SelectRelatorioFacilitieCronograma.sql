CREATE PROCEDURE [dbo].[SelectRelatorioFacilitieCronograma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRede VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- The facilities report: each schedule task planned on the users' agenda days in the period, for
    -- the listed companies (else the user's company), with the building and room, the time, its
    -- status and the answer's start, end and metres, narrowed by the client's chain and banner, the
    -- client, the user, the building, the room and a form linked to the task (an empty list: all);
    -- by day, user and time.
    -- A planned task is done with a deviation (5) when answered and planned as a deviation, done late
    -- (3) when answered on a later day, done (2) when answered, not done (4) when its day is over,
    -- else pending (1), as SelectRespostaFacilitiesCronogramaTarefaListagem sets them.
    SELECT CONVERT(VARCHAR(10), X.DataReferencia, 103) AS Data, X.Usuario, X.Cliente, X.Predio, X.Ambiente, X.Tarefa, X.Horario,
           CASE X.Status WHEN 1 THEN 'Pendente' WHEN 2 THEN 'Realizado' WHEN 3 THEN 'Realizado com atraso' WHEN 4 THEN N'Não realizado' ELSE 'Realizado com desvio' END AS Status, X.Inicio, X.Termino, X.Metragem
    FROM (SELECT AG.DataReferencia, U.Nome AS Usuario, C.Nome AS Cliente, LF.Descricao AS Predio, AM.Descricao AS Ambiente, FT.Descricao AS Tarefa,
                 TA.HorarioInicio AS Horario, TA.Id AS IdTarefaAgenda, R.DataInicio AS Inicio, R.DataTermino AS Termino, R.Metragem,
                 CASE WHEN R.Id IS NOT NULL AND TA.Desvio = 1 THEN 5
                      WHEN R.Id IS NOT NULL AND CAST(R.DataInicio AS DATE) > CAST(AG.DataReferencia AS DATE) THEN 3
                      WHEN R.Id IS NOT NULL THEN 2
                      WHEN CAST(AG.DataReferencia AS DATE) < CAST(GETDATE() AS DATE) THEN 4
                      ELSE 1 END AS Status
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = TA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
          INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
          LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                             WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
          LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
          LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = FT.IdAmbienteLocalizacaoFacilities
          LEFT JOIN [dbo].[LocalizacaoFacilities] LF ON LF.Id = AM.IdLocalizacaoFacilities
          WHERE TA.Ativo = 1 AND FT.Ativo = 1 AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE) AND (ISNULL(@IdEmpresas, '') = '' AND FC.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
            AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
            AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
            AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
            AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
            AND (ISNULL(@IdPredio, '') = '' OR CHARINDEX(',' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',', ',' + @IdPredio + ',') > 0)
            AND (ISNULL(@IdAmbiente, '') = '' OR CHARINDEX(',' + CAST(FT.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',', ',' + @IdAmbiente + ',') > 0)
            AND (ISNULL(@IdFormulario, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] L WHERE L.IdFacilitiesCronogramaTarefa = FT.Id AND L.Ativo = 1
                AND CHARINDEX(',' + CAST(L.IdFormulario AS VARCHAR(10)) + ',', ',' + @IdFormulario + ',') > 0))) X
    ORDER BY X.DataReferencia, X.Usuario, X.Horario, X.IdTarefaAgenda
END
