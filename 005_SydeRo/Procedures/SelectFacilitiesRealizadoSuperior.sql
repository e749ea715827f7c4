CREATE PROCEDURE [dbo].[SelectFacilitiesRealizadoSuperior]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Facilities schedule tasks planned against done per superior: for each superior (current active
    -- hierarchy) of the company's users, by name, the tasks planned in his subordinates' agenda days
    -- of the period (whole days), those done (answered for that agenda day) and their share (%). The
    -- lists (ids joined by commas, NULL or empty: all) narrow the subordinates by their current
    -- regional and filial; @IdUsuario is the user asking.
    SELECT S.Id AS IdSuperior, S.Nome AS Superior, COUNT(*) AS Previsto,
           SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END) AS Realizado,
           CAST(100.0 * SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R WHERE R.IdFacilitiesCronogramaTarefaAgenda = FTA.Id AND R.Ativo = 1) THEN 1 ELSE 0 END) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] FTA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = FTA.IdAgenda AND AG.Ativo = 1
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    INNER JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa AND FTA.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    GROUP BY S.Id, S.Nome
    ORDER BY S.Nome, S.Id
END
