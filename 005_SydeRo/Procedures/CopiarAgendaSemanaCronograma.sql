CREATE PROCEDURE [dbo].[CopiarAgendaSemanaCronograma]
    @IdUsuario INT,
    @IdUsuarioCopia NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Copies the user's active schedule tasks of the days from @DataInicio to @DataTermino to the
    -- same days of each user in @IdUsuarioCopia (ids joined by commas), making their agenda days
    -- when missing and skipping tasks already there.
    INSERT INTO [dbo].[Agenda] (DataReferencia, IdUsuario, IdTipoFuncionalidade, Ativo, DataInclusao)
    SELECT DISTINCT A.DataReferencia, U.Id, A.IdTipoFuncionalidade, 1, GETDATE()
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[Usuario] U ON ',' + @IdUsuarioCopia + ',' LIKE '%,' + CAST(U.Id AS VARCHAR(10)) + ',%' AND U.Id <> A.IdUsuario
    WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE) AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefasAgenda] T WHERE T.IdAgenda = A.Id AND T.Ativo = 1)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[Agenda] B WHERE B.IdUsuario = U.Id AND B.Ativo = 1
                      AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade AND B.DataReferencia = A.DataReferencia)

    INSERT INTO [dbo].[FacilitiesCronogramaTarefasAgenda] (IdFacilitiesCronogramaTarefas, IdAgenda, Ordem, HorarioInicio, HorarioTermino, IdTipoAgendaRoteiro, Desvio, Ativo, DataInclusao)
    SELECT T.IdFacilitiesCronogramaTarefas, B.Id, T.Ordem, T.HorarioInicio, T.HorarioTermino, T.IdTipoAgendaRoteiro, T.Desvio, 1, GETDATE()
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] T ON T.IdAgenda = A.Id AND T.Ativo = 1
    INNER JOIN [dbo].[Agenda] B ON B.IdUsuario <> A.IdUsuario AND B.Ativo = 1 AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade
                                AND B.DataReferencia = A.DataReferencia
                                AND ',' + @IdUsuarioCopia + ',' LIKE '%,' + CAST(B.IdUsuario AS VARCHAR(10)) + ',%'
    WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE) AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND NOT EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronogramaTarefasAgenda] X WHERE X.IdAgenda = B.Id
                      AND X.IdFacilitiesCronogramaTarefas = T.IdFacilitiesCronogramaTarefas AND X.Ativo = 1)
END
