CREATE PROCEDURE [dbo].[SelectRotas]
    @IdEmpresa INT
AS
BEGIN
    -- The company's routes (active or not, with their kind and status names), by name, one row per
    -- active client of each in visiting order; routes carry no colour (NULL).
    SELECT R.Id, R.Nome AS Rota, TR.Nome AS TipoRota, SR.Nome AS StatusRota, R.DataInclusao, CAST(R.Ativo AS BIT) AS Ativo, CAST(NULL AS VARCHAR(20)) AS CorRota,
           C.Id AS IdCliente, C.Nome AS NomeCliente, C.Codigo AS CodCliente, C.Latitude, C.Longitude, RC.Ordem,
           COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Complemento, C.Complemento) AS Complemento, COALESCE(E.Bairro, C.Bairro) AS Bairro,
           COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade, COALESCE(E.UF, C.UF) AS UF
    FROM [dbo].[Rota] R
    INNER JOIN [dbo].[RotaCliente] RC ON RC.IdRota = R.Id AND RC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = RC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[Valor] TR ON TR.Id = R.IdTipoRota
    LEFT JOIN [dbo].[Valor] SR ON SR.Id = R.IdStatusRota
    WHERE R.IdEmpresa = @IdEmpresa
    ORDER BY R.Nome, R.Id, RC.Ordem
END
