CREATE PROCEDURE [dbo].[SelectChamadoAnexo]
    @IdChamado INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The active attachments sent with the ticket (matched by the ticket's GUID), with the file's
    -- address.
    SELECT A.Id, A.Ativo, A.IdUsuario, A.Extensao, A.GUID, A.GUIDChamado, @CaminhoArquivo + A.NomeArquivo AS NomeArquivo, A.Observacao
    FROM [dbo].[ChamadoAnexo] A
    INNER JOIN [dbo].[Chamado] C ON C.GUID = A.GUIDChamado
    WHERE C.Id = @IdChamado
      AND A.Ativo = 1
    ORDER BY A.Id
END
