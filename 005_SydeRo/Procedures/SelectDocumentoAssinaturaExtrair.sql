CREATE PROCEDURE [dbo].[SelectDocumentoAssinaturaExtrair]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The export of the document cadastro: the company's documents that are active or inactive as
    -- @Status says, whose name or user's name holds @CampoBusca (NULL or empty: all), by name;
    -- @IdUsuario is the user asking.
    SELECT D.Nome AS Documento, T.Nome AS Tipo, U.Codigo AS CodigoUsuario, U.Nome AS Usuario, U.CPF, S.Nome AS Status,
           D.MesReferencia, D.AnoReferencia, CONVERT(VARCHAR(10), D.DataAssinatura, 103) AS DataAssinatura,
           CONVERT(VARCHAR(10), D.DataInclusao, 103) AS DataInclusao
    FROM [dbo].[DocumentoAssinatura] D
    LEFT JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[Valor] T ON T.Id = D.IdTipoDocumentoAssinatura
    LEFT JOIN [dbo].[Valor] S ON S.Id = D.IdStatusDocumentoAssinatura
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR D.Nome LIKE '%' + @CampoBusca + '%' OR U.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY D.Nome, D.Id
END
