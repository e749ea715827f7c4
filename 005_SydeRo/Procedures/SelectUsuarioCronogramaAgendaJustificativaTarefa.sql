CREATE PROCEDURE [dbo].[SelectUsuarioCronogramaAgendaJustificativaTarefa]
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The schedule tasks justified by the listed users for their agenda days in the period, with
    -- the task's time; by day, user and time.
    SELECT FT.Id AS IdFacilitiesCronogramaTarefa, CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS DataReferencia, U.Nome AS Usuario,
           FT.Descricao AS Tarefa, FT.Horario AS HorarioTarefa
    FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = J.IdUsuario
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = J.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    WHERE J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(J.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY AG.DataReferencia, U.Nome, FT.Horario
END
