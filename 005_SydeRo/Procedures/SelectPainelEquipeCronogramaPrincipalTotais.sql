CREATE PROCEDURE [dbo].[SelectPainelEquipeCronogramaPrincipalTotais]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @Data DATETIME
AS
BEGIN
    -- The totals of the team's facilities schedule panel of the day of @Data (Titulo, Valor) over the
    -- company's active users narrowed by their current diretoria, regional, filial and cargo and by
    -- id (lists of ids joined by commas, NULL or empty: all): users, those absent, those with a task
    -- answered that day, the schedule tasks planned (the agenda's active tasks), done (answered for
    -- the day's agenda), justified, the answers out of the day's agenda and the share of planned
    -- tasks done (%). @IdUsuario is the user asking.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id,
           CASE WHEN EXISTS (SELECT 1 FROM [dbo].[UsuarioAfastamento] UA WHERE UA.IdUsuario = U.Id AND UA.Ativo = 1
                             AND @Dia BETWEEN CAST(UA.DataInicio AS DATE) AND CAST(UA.DataFim AS DATE)) THEN 1 ELSE 0 END AS Afastado,
           (SELECT COUNT(*) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
            WHERE R.IdUsuario = U.Id AND R.Ativo = 1 AND CAST(R.DataInicio AS DATE) = @Dia) AS Respostas,
           (SELECT COUNT(*) FROM [dbo].[Agenda] AG INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] FTA ON FTA.IdAgenda = AG.Id AND FTA.Ativo = 1
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS Agendadas,
           (SELECT COUNT(*) FROM [dbo].[Agenda] AG INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] FTA ON FTA.IdAgenda = AG.Id AND FTA.Ativo = 1
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia
              AND EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1)) AS Realizadas,
           (SELECT COUNT(*) FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
            WHERE J.IdUsuario = U.Id AND J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS Justificadas,
           (SELECT COUNT(*) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R
            WHERE R.IdUsuario = U.Id AND R.Ativo = 1 AND CAST(R.DataInicio AS DATE) = @Dia
              AND NOT EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda
                              WHERE FTA.Id = R.IdFacilitiesCronogramaTarefaAgenda AND AG.IdUsuario = U.Id AND CAST(AG.DataReferencia AS DATE) = @Dia)) AS ForaRota
    INTO #Equipe
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)

    SELECT 'Usuários' AS Titulo, CAST(COUNT(*) AS DECIMAL(18, 2)) AS Valor FROM #Equipe
    UNION ALL SELECT 'Afastados', CAST(ISNULL(SUM(Afastado), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Atividade Realizada', CAST(ISNULL(SUM(CASE WHEN Respostas > 0 THEN 1 ELSE 0 END), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Tarefas Agendadas', CAST(ISNULL(SUM(Agendadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Tarefas Realizadas', CAST(ISNULL(SUM(Realizadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Tarefas Justificadas', CAST(ISNULL(SUM(Justificadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Fora do Cronograma', CAST(ISNULL(SUM(ForaRota), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT '% Realizado', CAST(ISNULL(100.0 * SUM(Realizadas) / NULLIF(SUM(Agendadas), 0), 0) AS DECIMAL(18, 2)) FROM #Equipe
END
