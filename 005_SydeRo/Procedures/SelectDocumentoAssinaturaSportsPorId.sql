CREATE PROCEDURE [dbo].[SelectDocumentoAssinaturaSportsPorId]
    @Id INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- One student's document, its file name prefixed with the folder the caller passes.
    SELECT D.Id, D.Nome, D.IdTipoDocumentoAssinatura, ISNULL(@CaminhoArquivo, '') + D.URLDocumento AS URLDocumento,
           D.IdEmpresa, D.IdAluno, D.IdUsuarioInclusao, D.IdStatusDocumentoAssinatura, D.Assinatura,
           CONVERT(VARCHAR(10), D.DataAssinatura, 103) AS DataAssinatura, D.GUID, D.MesReferencia, D.AnoReferencia, D.Ativo, D.DataInclusao
    FROM [dbo].[DocumentoAssinaturaSports] D
    WHERE D.Id = @Id
END
