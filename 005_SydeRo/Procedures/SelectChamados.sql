CREATE PROCEDURE [dbo].[SelectChamados]
    @IdUsuario INT
AS
BEGIN
    -- The user's active support tickets, newest first, with the sending time as dd/mm/yyyy hh:mi:ss.
    SELECT C.Id, C.Ativo, C.IdEmpresa, C.IdJsonRetorno, C.IdStatus, C.IdTipoChamado, C.IdTipoFuncionalidade, C.IdUsuario,
           CONVERT(VARCHAR(10), C.DataEnvio, 103) + ' ' + CONVERT(VARCHAR(8), C.DataEnvio, 108) AS DataEnvio,
           C.Descricao, C.GUID, C.Solucao
    FROM [dbo].[Chamado] C
    WHERE C.IdUsuario = @IdUsuario
      AND C.Ativo = 1
    ORDER BY C.DataEnvio DESC, C.Id DESC
END
