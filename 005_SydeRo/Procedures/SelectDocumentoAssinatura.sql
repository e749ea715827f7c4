CREATE PROCEDURE [dbo].[SelectDocumentoAssinatura]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's documents to sign that are active or inactive as @Status says, whose name or
    -- user's name holds @CampoBusca (NULL or empty: all), by name, with their type, status and
    -- user; @IdUsuario is the user asking.
    SELECT D.Id, D.Nome, D.IdTipoDocumentoAssinatura, T.Nome AS TipoDocumentoAssinatura, D.URLDocumento, D.IdUsuario, U.Nome AS Usuario,
           D.IdStatusDocumentoAssinatura, S.Nome AS StatusDocumentoAssinatura, D.DataAssinatura, D.MesReferencia, D.AnoReferencia,
           D.IdEmpresa, D.Ativo, D.DataInclusao, D.DataAtualizacao
    FROM [dbo].[DocumentoAssinatura] D
    LEFT JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[Valor] T ON T.Id = D.IdTipoDocumentoAssinatura
    LEFT JOIN [dbo].[Valor] S ON S.Id = D.IdStatusDocumentoAssinatura
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR D.Nome LIKE '%' + @CampoBusca + '%' OR U.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY D.Nome, D.Id
END
