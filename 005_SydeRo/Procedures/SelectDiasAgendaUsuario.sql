CREATE PROCEDURE [dbo].[SelectDiasAgendaUsuario]
    @IdUsuario INT
AS
BEGIN
    -- The user's active agendas, one per day on which the user has one, in date order.
    SELECT A.Id, A.Ativo, A.DataReferencia, V.Nome AS TipoFuncionalidade
    FROM [dbo].[Agenda] A
    LEFT JOIN [dbo].[Valor] V ON V.Id = A.IdTipoFuncionalidade
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
    ORDER BY A.DataReferencia, A.Id
END
