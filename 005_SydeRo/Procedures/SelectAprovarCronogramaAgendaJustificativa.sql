CREATE PROCEDURE [dbo].[SelectAprovarCronogramaAgendaJustificativa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdLocais VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The schedule task justifications of the company's users for agenda days in the period that
    -- still wait for approval (status Pendente, 6400), with the type, the task's time and the first
    -- image sent for the agenda day, narrowed by the promoter list, the places (the schedules'
    -- clients) and the user's current regional and branch (an empty list: all); by day and user.
    SELECT J.Id, CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS DataReferencia, U.Nome AS Usuario, FT.Descricao AS Tarefa,
           T.Nome AS TipoAgendaJustificativa, J.Justificativa,
           (SELECT TOP 1 I.Imagem FROM [dbo].[AgendaJustificativaImagem] I WHERE I.IdAgenda = AG.Id AND I.Ativo = 1 ORDER BY I.Id) AS Imagem,
           FT.Horario AS HorarioTarefa
    FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = J.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    LEFT JOIN [dbo].[TipoAgendaJustificativa] T ON T.Id = J.IdTipoAgendaJustificativa
    WHERE U.IdEmpresa = @IdEmpresa AND J.Ativo = 1 AND J.IdStatus = 6400 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(J.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdLocais, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdLocais + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = J.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    ORDER BY AG.DataReferencia, U.Nome, J.Id
END
