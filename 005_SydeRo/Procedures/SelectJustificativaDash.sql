CREATE PROCEDURE [dbo].[SelectJustificativaDash]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per user of the company with store visits planned in the period (by name): the agenda
    -- justifications the user sent for the period (Qtde), the planned visits (Previsto), those done
    -- (Realizado: the user checked in at that store that day) and their share (%). The regional and
    -- filial lists (ids joined by commas, NULL for all) narrow the users.
    SELECT U.Id AS IdUsuario, U.Nome,
           CAST((SELECT COUNT(*) FROM [dbo].[AgendaJustificativa] J
                 INNER JOIN [dbo].[Agenda] JA ON JA.Id = J.IdAgenda
                 WHERE J.IdUsuario = U.Id AND J.Ativo = 1
                   AND CAST(JA.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS VARCHAR(20)) AS Qtde,
           CAST(COUNT(*) AS VARCHAR(20)) AS Previsto, CAST(SUM(P.Realizada) AS VARCHAR(20)) AS Realizado,
           CAST(100 * SUM(P.Realizada) / COUNT(*) AS INT) AS Porcentagem
    FROM (SELECT AG.IdUsuario, AG.DataReferencia, UC.IdCliente,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
                                     WHERE A.IdExecutor = AG.IdUsuario AND AC.IdCliente = UC.IdCliente AND AC.Ativo = 1 AND A.Ativo = 1
                                       AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END AS Realizada
          FROM [dbo].[Agenda] AG
          INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
          INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
          WHERE AG.Ativo = 1
            AND U.IdEmpresa = @IdEmpresa
            AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = AG.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))) P
    INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
