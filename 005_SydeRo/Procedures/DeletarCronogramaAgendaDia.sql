CREATE PROCEDURE [dbo].[DeletarCronogramaAgendaDia]
    @IdUsuario INT,
    @DataDeletar DATETIME
AS
BEGIN
    -- Deactivates the user's schedule tasks on the agenda days of @DataDeletar.
    DECLARE @Inicio DATE = CAST(@DataDeletar AS DATE)
    DECLARE @Fim DATE = DATEADD(DAY, 1, @Inicio)

    UPDATE [dbo].[FacilitiesCronogramaTarefasAgenda]
    SET Ativo = 0, DataAtualizacao = GETDATE()
    WHERE Ativo = 1
      AND IdAgenda IN (SELECT A.Id FROM [dbo].[Agenda] A
                       WHERE A.IdUsuario = @IdUsuario
                         AND A.DataReferencia >= @Inicio AND A.DataReferencia < @Fim)
END
