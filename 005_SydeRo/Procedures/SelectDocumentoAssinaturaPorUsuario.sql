CREATE PROCEDURE [dbo].[SelectDocumentoAssinaturaPorUsuario]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoDocumentoAssinatura INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The user's active documents of the company and type, newest reference month first, each
    -- with the type's name and its file name prefixed with the folder the caller passes.
    SELECT D.Id, D.Nome, D.IdTipoDocumentoAssinatura, V.Nome AS TipoDocumentoAssinatura,
           @CaminhoArquivo + D.URLDocumento AS URLDocumento, D.IdEmpresa, D.IdUsuario, D.IdUsuarioInclusao,
           D.IdStatusDocumentoAssinatura, D.Assinatura, D.DataAssinatura, D.GUID, D.MesReferencia, D.AnoReferencia,
           D.Ativo, D.DataInclusao
    FROM [dbo].[DocumentoAssinatura] D
    LEFT JOIN [dbo].[Valor] V ON V.Id = D.IdTipoDocumentoAssinatura
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.IdUsuario = @IdUsuario
      AND D.IdTipoDocumentoAssinatura = @IdTipoDocumentoAssinatura
      AND D.Ativo = 1
    ORDER BY D.AnoReferencia DESC, D.MesReferencia DESC, D.Id DESC
END
