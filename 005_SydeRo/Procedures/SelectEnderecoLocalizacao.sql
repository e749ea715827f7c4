CREATE PROCEDURE [dbo].[SelectEnderecoLocalizacao]
AS
BEGIN
    -- The destinations of the best-route job: every active client that has a position and an
    -- address (its active address, else the client's own columns), with its type, by id.
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY C.Id) AS INT) AS Ordem, C.CNPJ, C.Id AS IdCliente, C.IdTipoCliente, T.Nome AS TipoCliente, C.Nome, C.Codigo,
           C.Latitude, C.Longitude, COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.Cidade, C.Cidade) AS Cidade, COALESCE(E.UF, C.UF) AS UF
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[Valor] T ON T.Id = C.IdTipoCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE C.Ativo = 1 AND (C.Latitude <> 0 OR C.Longitude <> 0) AND COALESCE(E.Logradouro, C.Logradouro, '') <> ''
    ORDER BY C.Id
END
