CREATE PROCEDURE [dbo].[SelectProcesso]
    @IdUsuario INT
AS
BEGIN
    -- The user's active processes, newest first.
    SELECT P.Id, P.NumeroProcesso, P.GUID, P.Nome, P.IdEmpresa, P.IdStatusProcesso, P.IdUsuario, P.VersaoApp, P.IdJsonRetorno,
           P.IdTipoFuncionalidade, P.IdProcesso, P.DetalheProcesso, P.DataInicio, P.HoraInicio, P.Ativo
    FROM [dbo].[Processo] P
    WHERE P.IdUsuario = @IdUsuario
      AND P.Ativo = 1
    ORDER BY P.Id DESC
END
