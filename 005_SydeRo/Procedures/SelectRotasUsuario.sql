CREATE PROCEDURE [dbo].[SelectRotasUsuario]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's active routes linked to the user, by name, one row per active client of each
    -- in visiting order, with the route's kind and status names.
    SELECT R.Id, R.Nome AS Rota, TR.Nome AS TipoRota, R.IdTipoRota, SR.Nome AS StatusRota, R.IdStatusRota, RU.IdUsuario,
           R.DataInclusao AS DataRota, CAST(R.Ativo AS BIT) AS Ativo, NULL AS CorAtivo,
           C.Id AS IdCliente, C.Nome AS NomeCliente, C.Codigo AS CodCliente, C.Latitude, C.Longitude, C.Logo AS Imagem, RC.Ordem,
           COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Complemento, C.Complemento) AS Complemento, COALESCE(E.Bairro, C.Bairro) AS Bairro,
           COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade, COALESCE(E.UF, C.UF) AS UF
    FROM [dbo].[RotaUsuario] RU
    INNER JOIN [dbo].[Rota] R ON R.Id = RU.IdRota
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
    WHERE RU.IdUsuario = @IdUsuario
      AND RU.Ativo = 1
      AND R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    ORDER BY R.Nome, R.Id, RC.Ordem
END
