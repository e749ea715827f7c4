CREATE PROCEDURE [dbo].[SelectRotas]
    @IdEmpresa INT
AS
BEGIN
    -- The company's routes (active or not, with their kind and status names), by name, one row per
    -- active client of each in visiting order; routes carry no colour (NULL).
    SELECT R.Id, R.Nome AS Rota, TR.Nome AS TipoRota, SR.Nome AS StatusRota, R.DataInclusao, CAST(R.Ativo AS BIT) AS Ativo, CAST(NULL AS VARCHAR(20)) AS CorRota,
           C.Id AS IdCliente, C.Nome AS NomeCliente, C.Codigo AS CodCliente, C.Latitude, C.Longitude, RC.Ordem,
           C.Logradouro, C.Numero, C.Complemento, C.Bairro, C.CEP, C.Cidade, C.UF
    FROM [dbo].[Rota] R
    INNER JOIN [dbo].[RotaCliente] RC ON RC.IdRota = R.Id AND RC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = RC.IdCliente
    LEFT JOIN [dbo].[Valor] TR ON TR.Id = R.IdTipoRota
    LEFT JOIN [dbo].[Valor] SR ON SR.Id = R.IdStatusRota
    WHERE R.IdEmpresa = @IdEmpresa
    ORDER BY R.Nome, R.Id, RC.Ordem
END
