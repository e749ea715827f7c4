CREATE PROCEDURE [dbo].[SelectRelatorioAgendaCronogramaJustificativa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor NVARCHAR(MAX) = NULL,
    @IdLocais NVARCHAR(MAX) = NULL,
    @IdRegional NVARCHAR(MAX) = NULL,
    @IdFilial NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The active justifications of missed schedule tasks of the company's schedules whose agenda
    -- day falls between @DataInicio and @DataTermino (whole days), newest first, with user, place
    -- (the schedule's client), task, kind, status and approver. Each id list (ids joined by
    -- commas, NULL or empty: all) filters the user, the place and the user's current region and
    -- branch; @IdUsuario is the user asking.
    SELECT J.Id, J.IdAgenda, A.DataReferencia, J.IdUsuario, U.Nome AS Usuario, FC.IdCliente, CL.Nome AS Local, FC.Nome AS Cronograma,
           J.IdFacilitiesCronogramaTarefas, ISNULL(J.Tarefa, FT.Descricao) AS Tarefa, J.Justificativa, J.TipoJustificativa,
           J.IdTipoAgendaJustificativa, T.Nome AS TipoAgendaJustificativa, J.IdStatus, S.Nome AS Status,
           J.IdUsuarioAprovador, AP.Nome AS UsuarioAprovador, J.JustificativaAprovador, J.DataAprovador, J.DataInclusao
    FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J
    INNER JOIN [dbo].[Agenda] A ON A.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = J.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Cliente] CL ON CL.Id = FC.IdCliente
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    LEFT JOIN [dbo].[Usuario] AP ON AP.Id = J.IdUsuarioAprovador
    LEFT JOIN [dbo].[Valor] S ON S.Id = J.IdStatus
    WHERE FC.IdEmpresa = @IdEmpresa
      AND J.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE)
      AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdPromotor, '') = '' OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(J.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdLocais, '') = '' OR ',' + @IdLocais + ',' LIKE '%,' + CAST(FC.IdCliente AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = J.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = J.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
    ORDER BY A.DataReferencia DESC, J.Id DESC
END
