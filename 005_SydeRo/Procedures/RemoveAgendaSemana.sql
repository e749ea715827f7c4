CREATE PROCEDURE [dbo].[RemoveAgendaSemana]
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Deactivates the user's client visits of the days from @DataInicio to @DataTermino.
    UPDATE [dbo].[UsuarioClienteAgenda]
    SET Ativo = 0, DataAtualizacao = GETDATE()
    WHERE Ativo = 1
      AND IdAgenda IN (SELECT A.Id FROM [dbo].[Agenda] A
                       WHERE A.IdUsuario = @IdUsuario
                         AND A.DataReferencia >= CAST(@DataInicio AS DATE) AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE)))
END
