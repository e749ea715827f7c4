CREATE PROCEDURE [dbo].[DuplicaAgendaSemana]
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Copies the user's active client visits of the days from @DataInicio to @DataTermino to the
    -- same week days of the following week, making the agenda days there when missing and
    -- skipping visits already there.
    INSERT INTO [dbo].[Agenda] (DataReferencia, IdUsuario, IdTipoFuncionalidade, Ativo, DataInclusao)
    SELECT DISTINCT DATEADD(DAY, 7, A.DataReferencia), A.IdUsuario, A.IdTipoFuncionalidade, 1, GETDATE()
    FROM [dbo].[Agenda] A
    WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE) AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND EXISTS (SELECT 1 FROM [dbo].[UsuarioClienteAgenda] U WHERE U.IdAgenda = A.Id AND U.Ativo = 1)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[Agenda] B WHERE B.IdUsuario = A.IdUsuario AND B.Ativo = 1
                      AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade AND B.DataReferencia = DATEADD(DAY, 7, A.DataReferencia))

    INSERT INTO [dbo].[UsuarioClienteAgenda] (IdUsuarioCliente, IdAgenda, OrdemVisita, IdTipoAgendaRoteiro, Ativo, DataInclusao)
    SELECT U.IdUsuarioCliente, B.Id, U.OrdemVisita, U.IdTipoAgendaRoteiro, 1, GETDATE()
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] U ON U.IdAgenda = A.Id AND U.Ativo = 1
    INNER JOIN [dbo].[Agenda] B ON B.IdUsuario = A.IdUsuario AND B.Ativo = 1 AND B.IdTipoFuncionalidade = A.IdTipoFuncionalidade
                                AND B.DataReferencia = DATEADD(DAY, 7, A.DataReferencia)
    WHERE A.IdUsuario = @IdUsuario AND A.Ativo = 1
      AND A.DataReferencia >= CAST(@DataInicio AS DATE) AND A.DataReferencia < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND NOT EXISTS (SELECT 1 FROM [dbo].[UsuarioClienteAgenda] X WHERE X.IdAgenda = B.Id AND X.IdUsuarioCliente = U.IdUsuarioCliente AND X.Ativo = 1)
END
