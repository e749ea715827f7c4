CREATE PROCEDURE [dbo].[SelectAgendaRoteiroCronograma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The user's route of the day @DataReferencia: the active schedule tasks of the day's active
    -- agenda, of the company's schedules, in their order and start time, with schedule and client.
    SELECT TA.Id AS IdFacilitiesCronogramaTarefasAgenda, A.Id AS IdAgenda, A.DataReferencia, TA.Ordem, TA.HorarioInicio, TA.HorarioTermino,
           TA.IdTipoAgendaRoteiro, TA.Desvio, T.Id AS IdFacilitiesCronogramaTarefas, T.Descricao AS Tarefa, T.QRCode,
           F.Id AS IdFacilitiesCronograma, F.Nome AS Cronograma, F.IdCliente, C.Nome AS Cliente
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] TA ON TA.IdAgenda = A.Id AND TA.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] F ON F.Id = T.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND F.IdEmpresa = @IdEmpresa
      AND CAST(A.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)
    ORDER BY TA.Ordem, TA.HorarioInicio, TA.Id
END
