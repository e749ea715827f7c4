CREATE PROCEDURE [dbo].[SelectClienteBDNonio]
    @IdEmpresa INT,
    @Latitude FLOAT,
    @Longitude FLOAT,
    @Busca NVARCHAR(200),
    @Distancia INT
AS
BEGIN
    -- The company's active clients within @Distancia metres of the point whose name holds @Busca
    -- (NULL or empty: all), nearest first, with the distance in metres (as text), the client type
    -- and segment.
    SELECT D.Id, D.Nome, D.RazaoSocial, D.CNPJ, D.Latitude, D.Longitude, CAST(CAST(D.Metros AS INT) AS VARCHAR(20)) AS Distancia,
           D.Tipologia, D.Segmento, D.Logradouro, D.Numero, D.Complemento, D.Bairro, D.CEP, D.Cidade, D.UF
    FROM (SELECT C.Id, C.Nome, C.RazaoSocial, C.CNPJ, C.Latitude, C.Longitude, TP.Nome AS Tipologia, S.Nome AS Segmento,
                 COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
                 COALESCE(E.Complemento, C.Complemento) AS Complemento, COALESCE(E.Bairro, C.Bairro) AS Bairro,
                 COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade, COALESCE(E.UF, C.UF) AS UF,
                 111045 * SQRT(POWER(C.Latitude - @Latitude, 2) + POWER((C.Longitude - @Longitude) * COS(RADIANS(C.Latitude)), 2)) AS Metros
          FROM [dbo].[Cliente] C
          LEFT JOIN [dbo].[Tipologia] TP ON TP.Id = C.IdTipologia
          LEFT JOIN [dbo].[Segmento] S ON S.Id = C.IdSegmento
          OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                       FROM [dbo].[ClienteEndereco] CE
                       INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                       INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                       INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                       WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                       ORDER BY CE.Id DESC) E
          WHERE C.IdEmpresa = @IdEmpresa
            AND C.Ativo = 1
            AND (ISNULL(@Busca, '') = '' OR C.Nome LIKE '%' + @Busca + '%')) D
    WHERE D.Metros <= @Distancia
    ORDER BY D.Metros, D.Nome
END
