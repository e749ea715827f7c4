CREATE PROCEDURE [dbo].[DeletarCronogramaAgendaSemana]
    @IdUsuario INT,
    @DataDeletar DATETIME
AS
BEGIN
    -- Deactivates the user's schedule tasks on the agenda days of the week (Sunday to Saturday)
    -- holding @DataDeletar.
    DECLARE @Inicio DATE = DATEADD(DAY, 1 - DATEPART(WEEKDAY, @DataDeletar), CAST(@DataDeletar AS DATE))
    DECLARE @Fim DATE = DATEADD(DAY, 7, @Inicio)

    UPDATE [dbo].[FacilitiesCronogramaTarefasAgenda]
    SET Ativo = 0, DataAtualizacao = GETDATE()
    WHERE Ativo = 1
      AND IdAgenda IN (SELECT A.Id FROM [dbo].[Agenda] A
                       WHERE A.IdUsuario = @IdUsuario
                         AND A.DataReferencia >= @Inicio AND A.DataReferencia < @Fim)
END
