CREATE PROCEDURE [dbo].[SelectEnderecoLocalizacao]
AS
BEGIN
    -- The destinations of the best-route job: every active client that has a position and an
    -- address, with its type, by id.
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY C.Id) AS INT) AS Ordem, C.CNPJ, C.Id AS IdCliente, C.IdTipoCliente, T.Nome AS TipoCliente, C.Nome, C.Codigo,
           C.Latitude, C.Longitude, C.Logradouro, C.Numero, C.Bairro, C.Cidade, C.UF
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[Valor] T ON T.Id = C.IdTipoCliente
    WHERE C.Ativo = 1 AND (C.Latitude <> 0 OR C.Longitude <> 0) AND ISNULL(C.Logradouro, '') <> ''
    ORDER BY C.Id
END
