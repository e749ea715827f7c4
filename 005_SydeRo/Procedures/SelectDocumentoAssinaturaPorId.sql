CREATE PROCEDURE [dbo].[SelectDocumentoAssinaturaPorId]
    @Id INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- One document, its file name prefixed with the folder the caller passes.
    SELECT D.Id, D.Nome, D.IdTipoDocumentoAssinatura, ISNULL(@CaminhoArquivo, '') + D.URLDocumento AS URLDocumento,
           D.IdEmpresa, D.IdUsuario, D.IdUsuarioInclusao, D.IdStatusDocumentoAssinatura, D.Assinatura,
           D.DataAssinatura, D.GUID, D.MesReferencia, D.AnoReferencia, D.Ativo, D.DataInclusao
    FROM [dbo].[DocumentoAssinatura] D
    WHERE D.Id = @Id
END
