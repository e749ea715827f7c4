CREATE PROCEDURE [dbo].[SelectDocumentoAssinaturaPorAluno]
    @IdEmpresa INT,
    @IdResponsavel INT,
    @IdAluno INT,
    @IdTipoDocumentoAssinatura INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The company's active documents to sign of the student (0: of every student in the
    -- guardian's care) of that type (0: all) included in the period, newest first, with the
    -- file's address.
    SELECT D.Id, D.Ativo, D.Nome, D.IdTipoDocumentoAssinatura, T.Nome AS TipoDocumentoAssinatura,
           @CaminhoArquivo + D.URLDocumento AS URLDocumento, D.IdEmpresa, D.IdAluno, D.IdUsuarioInclusao,
           D.IdStatusDocumentoAssinatura, D.Assinatura, CONVERT(VARCHAR(10), D.DataAssinatura, 103) AS DataAssinatura,
           D.GUID, D.MesReferencia, D.AnoReferencia
    FROM [dbo].[DocumentoAssinaturaSports] D
    LEFT JOIN [dbo].[Valor] T ON T.Id = D.IdTipoDocumentoAssinatura
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = 1
      AND (@IdTipoDocumentoAssinatura = 0 OR D.IdTipoDocumentoAssinatura = @IdTipoDocumentoAssinatura)
      AND (D.IdAluno = @IdAluno
           OR (@IdAluno = 0 AND EXISTS (SELECT 1 FROM [dbo].[ResponsavelAluno] RA
                                        WHERE RA.IdAluno = D.IdAluno AND RA.IdResponsavel = @IdResponsavel AND RA.Ativo = 1)))
      AND CAST(D.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY D.DataInclusao DESC, D.Id DESC
END
