CREATE PROCEDURE [dbo].[SelectMediaVariacaoTarefasFacilitiesIxranoMelsarix]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @IdEmpresas VARCHAR(MAX) = NULL
AS
BEGIN
    -- The average time variation per task: per task of the tasks below answered with a start and an
    -- end (by name), the answers, the average planned minutes (the agenda's start to end, hh:mi), the
    -- average minutes taken and the difference between them.
    -- The tasks are the schedule tasks planned on the agenda days in the period (whole days) of the
    -- logged user and the users under it, for the listed companies (else the user's company), narrowed by the user's current
    -- regional, branch and role, the user, the room's building, the room and a form linked to the
    -- task (lists of ids joined by commas, NULL or empty: all); a planned task is done with a
    -- deviation (5) when answered and planned as a deviation, done late (3) when answered on a later
    -- day, done (2) when answered, not done (4) when its day is over, else pending (1), as
    -- SelectRespostaFacilitiesCronogramaTarefaListagem sets them.
    SELECT TA.Id AS IdTarefaAgenda, CAST(AG.DataReferencia AS DATE) AS DataReferencia, U.Id AS IdUsuario, U.Nome AS Usuario, FT.Periodo,
           LF.Descricao AS Predio, AM.Descricao AS Ambiente, FT.Descricao AS Tarefa, FT.QRCode, TA.HorarioInicio, TA.HorarioTermino, TA.Desvio,
           FT.Metragem AS MetragemPrevista, R.Id AS IdResposta, R.DataInicio, R.DataTermino, R.Metragem, R.QRCode AS QRCodeResposta,
           CASE WHEN R.Id IS NOT NULL AND TA.Desvio = 1 THEN 5
                WHEN R.Id IS NOT NULL AND CAST(R.DataInicio AS DATE) > CAST(AG.DataReferencia AS DATE) THEN 3
                WHEN R.Id IS NOT NULL THEN 2
                WHEN CAST(AG.DataReferencia AS DATE) < CAST(GETDATE() AS DATE) THEN 4
                ELSE 1 END AS Status
    INTO #Tarefas
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                       WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
    LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = FT.IdAmbienteLocalizacaoFacilities
    LEFT JOIN [dbo].[LocalizacaoFacilities] LF ON LF.Id = AM.IdLocalizacaoFacilities
    WHERE TA.Ativo = 1 AND FT.Ativo = 1 AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdEmpresas, '') = '' AND FC.IdEmpresa = @IdEmpresa OR CHARINDEX(',' + CAST(FC.IdEmpresa AS VARCHAR(10)) + ',', ',' + @IdEmpresas + ',') > 0)
      AND (U.Id = @IdUsuarioLogado
           OR U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H WHERE H.IdSuperior = @IdUsuarioLogado AND H.Ativo = 1 AND H.DataFim IS NULL))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
      AND (ISNULL(@IdPredio, '') = '' OR CHARINDEX(',' + CAST(AM.IdLocalizacaoFacilities AS VARCHAR(10)) + ',', ',' + @IdPredio + ',') > 0)
      AND (ISNULL(@IdAmbiente, '') = '' OR CHARINDEX(',' + CAST(FT.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',', ',' + @IdAmbiente + ',') > 0)
      AND (ISNULL(@IdFormulario, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] L WHERE L.IdFacilitiesCronogramaTarefa = FT.Id AND L.Ativo = 1
          AND CHARINDEX(',' + CAST(L.IdFormulario AS VARCHAR(10)) + ',', ',' + @IdFormulario + ',') > 0))

    SELECT Tarefa, COUNT(*) AS Quantidade, CAST(AVG(1.0 * ((CAST(LEFT(HorarioTermino, 2) AS INT) * 60 + CAST(SUBSTRING(HorarioTermino, 4, 2) AS INT)) - (CAST(LEFT(HorarioInicio, 2) AS INT) * 60 + CAST(SUBSTRING(HorarioInicio, 4, 2) AS INT)))) AS DECIMAL(18, 2)) AS TempoPrevisto,
           CAST(AVG(1.0 * DATEDIFF(MINUTE, DataInicio, DataTermino)) AS DECIMAL(18, 2)) AS TempoRealizado,
           CAST(AVG(1.0 * DATEDIFF(MINUTE, DataInicio, DataTermino)) - AVG(1.0 * ((CAST(LEFT(HorarioTermino, 2) AS INT) * 60 + CAST(SUBSTRING(HorarioTermino, 4, 2) AS INT)) - (CAST(LEFT(HorarioInicio, 2) AS INT) * 60 + CAST(SUBSTRING(HorarioInicio, 4, 2) AS INT)))) AS DECIMAL(18, 2)) AS Variacao
    FROM #Tarefas
    WHERE IdResposta IS NOT NULL AND DataTermino IS NOT NULL AND ISNULL(HorarioInicio, '') <> '' AND ISNULL(HorarioTermino, '') <> ''
    GROUP BY Tarefa
    ORDER BY Tarefa
END
