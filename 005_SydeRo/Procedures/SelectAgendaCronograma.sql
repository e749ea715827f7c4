CREATE PROCEDURE [dbo].[SelectAgendaCronograma]
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The user's active schedule tasks on active agenda days of the month of @DataReferencia, by
    -- day and order, with the day as dd/mm.
    SELECT TA.Id AS IdFacilitiesCronogramaTarefasAgenda, A.IdUsuario, TA.IdFacilitiesCronogramaTarefas, A.DataReferencia,
           CONVERT(VARCHAR(5), A.DataReferencia, 103) AS DiaMes, TA.Ordem, T.Descricao AS Tarefa, TA.IdTipoAgendaRoteiro
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[FacilitiesCronogramaTarefasAgenda] TA ON TA.IdAgenda = A.Id AND TA.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = TA.IdFacilitiesCronogramaTarefas
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND YEAR(A.DataReferencia) = YEAR(@DataReferencia)
      AND MONTH(A.DataReferencia) = MONTH(@DataReferencia)
    ORDER BY A.DataReferencia, TA.Ordem, TA.Id
END
