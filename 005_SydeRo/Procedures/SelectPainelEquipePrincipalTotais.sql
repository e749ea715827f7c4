CREATE PROCEDURE [dbo].[SelectPainelEquipePrincipalTotais]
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
    -- The totals of the team panel of the day of @Data (Titulo, Valor) over the company's active
    -- users narrowed by their current diretoria, regional, filial and cargo and by id (lists of
    -- ids joined by commas, NULL or empty: all): users, those absent, those with a check-in, the
    -- visits planned (the agenda's active stores), done (check-ins), justified, cancelled (check-ins
    -- that answered a visit cancelling form, 435), the check-ins out of the agenda and the share of planned stores
    -- visited (%). @IdUsuario is the user asking.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id,
           CASE WHEN EXISTS (SELECT 1 FROM [dbo].[UsuarioAfastamento] UA WHERE UA.IdUsuario = U.Id AND UA.Ativo = 1
                             AND @Dia BETWEEN CAST(UA.DataInicio AS DATE) AND CAST(UA.DataFim AS DATE)) THEN 1 ELSE 0 END AS Afastado,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
            WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia) AS Realizadas,
           (SELECT COUNT(*) FROM [dbo].[Agenda] AG INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS Agendadas,
           (SELECT COUNT(*) FROM [dbo].[Agenda] AG INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
            INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
            WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia
              AND EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                          WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = UCL.IdCliente AND CAST(AC.CheckIn AS DATE) = @Dia)) AS AgendadasRealizadas,
           (SELECT COUNT(*) FROM [dbo].[AgendaJustificativa] J INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
            WHERE J.IdUsuario = U.Id AND J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS Justificadas,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
            WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia
              AND EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                              INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
                              WHERE Q.IdAvaliacao = A.Id AND Q.Ativo = 1 AND F.IdTipoFormulario = 435)) AS Canceladas,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
            WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia
              AND NOT EXISTS (SELECT 1 FROM [dbo].[Agenda] AG INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                              INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                              WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia AND UCL.IdCliente = AC.IdCliente)) AS ForaRota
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
    UNION ALL SELECT 'Check-In Realizado', CAST(ISNULL(SUM(CASE WHEN Realizadas > 0 THEN 1 ELSE 0 END), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Visitas Agendadas', CAST(ISNULL(SUM(Agendadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Visitas Realizadas', CAST(ISNULL(SUM(Realizadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Visitas Justificadas', CAST(ISNULL(SUM(Justificadas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Visitas Canceladas', CAST(ISNULL(SUM(Canceladas), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT 'Fora de Rota', CAST(ISNULL(SUM(ForaRota), 0) AS DECIMAL(18, 2)) FROM #Equipe
    UNION ALL SELECT '% Realizado', CAST(ISNULL(100.0 * SUM(AgendadasRealizadas) / NULLIF(SUM(Agendadas), 0), 0) AS DECIMAL(18, 2)) FROM #Equipe
END
