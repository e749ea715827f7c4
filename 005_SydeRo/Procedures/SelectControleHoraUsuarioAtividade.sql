CREATE PROCEDURE [dbo].[SelectControleHoraUsuarioAtividade]
    @IdProcesso INT,
    @IdAtividade INT,
    @IdEmpresa INT,
    @IdTipoStatusHorasUsuario INT,
    @IdUsuario INT
AS
BEGIN
    -- The active hour controls of the user in the company for the process, activity and status
    -- given (0: any), newest request first, with the names of who asked and who was asked.
    SELECT C.Id, C.IdProcesso, C.IdAtividade, C.IdUsuario, C.Nome, C.DataReferencia, C.GUID, C.IdJsonRetorno, C.IdTipoStatusHorasUsuario,
           C.DataSolicitacao, C.IdUsuarioSolicitado, SO.Nome AS UsuarioSolicitado, C.IdUsuarioSolicitou, SU.Nome AS UsuarioSolicitou,
           CAST(C.MostraBotao AS BIT) AS MostraBotao, C.IdProcessoSolicitacao, C.IdAtividadeSolicitacao, C.Ativo
    FROM [dbo].[ControleHoraUsuarioAtividade] C
    INNER JOIN [dbo].[Usuario] U ON U.Id = C.IdUsuario
    LEFT JOIN [dbo].[Usuario] SO ON SO.Id = C.IdUsuarioSolicitado
    LEFT JOIN [dbo].[Usuario] SU ON SU.Id = C.IdUsuarioSolicitou
    WHERE C.IdUsuario = @IdUsuario
      AND U.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND (@IdProcesso = 0 OR C.IdProcesso = @IdProcesso)
      AND (@IdAtividade = 0 OR C.IdAtividade = @IdAtividade)
      AND (@IdTipoStatusHorasUsuario = 0 OR C.IdTipoStatusHorasUsuario = @IdTipoStatusHorasUsuario)
    ORDER BY C.DataSolicitacao DESC, C.Id DESC
END
