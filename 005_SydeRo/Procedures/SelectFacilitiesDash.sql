CREATE PROCEDURE [dbo].[SelectFacilitiesDash]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @IdFacilitiesCronograma VARCHAR(MAX) = NULL,
    @IdPredio VARCHAR(MAX) = NULL,
    @IdAmbiente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per room (Nome, by description) of the facilities tasks planned in the users' agendas for the
    -- period in the company's schedules: the tasks planned (Qtde) and the share (Porcentagem, %) done
    -- (answered for that agenda day). The lists (ids joined by commas, NULL for all) narrow the users
    -- by regional and filial, and the tasks by form, schedule, building (the schedule's store) and
    -- room.
    SELECT AM.Descricao AS Nome, CAST(COUNT(*) AS VARCHAR(20)) AS Qtde, CAST(100.0 * SUM(P.Realizada) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT AG.IdUsuario, AG.DataReferencia, T.IdAmbienteLocalizacaoFacilities,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
                                     WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
          INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
          INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = FTA.IdFacilitiesCronogramaTarefas
          INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
          WHERE FTA.Ativo = 1
            AND AG.Ativo = 1
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND FC.IdEmpresa = @IdEmpresa
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdFacilitiesCronograma IS NULL OR ',' + @IdFacilitiesCronograma + ',' LIKE '%,' + CAST(FC.Id AS VARCHAR(10)) + ',%')
            AND (@IdPredio IS NULL OR ',' + @IdPredio + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
            AND (@IdAmbiente IS NULL OR ',' + @IdAmbiente + ',' LIKE '%,' + CAST(T.IdAmbienteLocalizacaoFacilities AS VARCHAR(10)) + ',%')
            AND (@IdFormulario IS NULL OR EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefaFormulario] TF WHERE TF.IdFacilitiesCronogramaTarefa = T.Id AND TF.Ativo = 1
                                            AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(TF.IdFormulario AS VARCHAR(10)) + ',%'))) P
    INNER JOIN [dbo].[AmbienteLocalizacaoFacilities] AM ON AM.Id = P.IdAmbienteLocalizacaoFacilities
    GROUP BY AM.Id, AM.Descricao
    ORDER BY AM.Descricao, AM.Id
END
