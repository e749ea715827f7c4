CREATE PROCEDURE [dbo].[SelectAvaliacaoCheckInPDV]
    @IdAvaliacaoCliente INT,
    @IdEmpresa INT
AS
BEGIN
    -- One visit of the company's evaluations: the store and its position, the executor's positions
    -- at check-in and check-out (none before the check-out), their distances to the store in metres, the user's last position
    -- sent with the evaluation and the company's check-in radius rule (2212, its Maximo).
    SELECT X.Cliente, X.ClienteCodigo, CAST(X.CLat AS VARCHAR(30)) AS ClienteLatitude, CAST(X.CLon AS VARCHAR(30)) AS ClienteLongitude, X.ClienteEndereco,
           X.Executor, X.ExecutorCodigo, CAST(X.InLat AS VARCHAR(30)) AS ExecutorLatitudeIn, CAST(X.InLon AS VARCHAR(30)) AS ExecutorLongitudeIn,
           CAST(X.OutLat AS VARCHAR(30)) AS ExecutorLatitudeOut, CAST(X.OutLon AS VARCHAR(30)) AS ExecutorLongitudeOut,
           CAST(CAST(12742000 * ASIN(SQRT(POWER(SIN(RADIANS(X.InLat - X.CLat) / 2), 2) + COS(RADIANS(X.CLat)) * COS(RADIANS(X.InLat)) * POWER(SIN(RADIANS(X.InLon - X.CLon) / 2), 2))) AS DECIMAL(18, 0)) AS VARCHAR(30)) AS DistanciaIn,
           CAST(CAST(12742000 * ASIN(SQRT(POWER(SIN(RADIANS(X.OutLat - X.CLat) / 2), 2) + COS(RADIANS(X.CLat)) * COS(RADIANS(X.OutLat)) * POWER(SIN(RADIANS(X.OutLon - X.CLon) / 2), 2))) AS DECIMAL(18, 0)) AS VARCHAR(30)) AS DistanciaOut,
           CAST(X.ULat AS VARCHAR(30)) AS UsuarioLatitude, CAST(X.ULon AS VARCHAR(30)) AS UsuarioLongitude, CAST(X.Raio AS VARCHAR(30)) AS Raio
    FROM (SELECT C.Nome AS Cliente, C.Codigo AS ClienteCodigo, C.Latitude AS CLat, C.Longitude AS CLon,
                 CONCAT(COALESCE(E.Logradouro, C.Logradouro), ', ', COALESCE(E.Numero, C.Numero), ' - ', COALESCE(E.Bairro, C.Bairro),
                        ' - ', COALESCE(E.Cidade, C.Cidade), '/', COALESCE(E.UF, C.UF)) AS ClienteEndereco,
                 U.Nome AS Executor, U.Codigo AS ExecutorCodigo, AC.LatitudeIn AS InLat, AC.LongitudeIn AS InLon, CASE WHEN AC.CheckOut IS NOT NULL THEN AC.LatitudeOut END AS OutLat,
                 CASE WHEN AC.CheckOut IS NOT NULL THEN AC.LongitudeOut END AS OutLon,
                 (SELECT TOP 1 L.Latitude FROM [dbo].[LocalizacaoUsuarioNovo] L WHERE L.IdAvaliacao = A.Id AND L.Ativo = 1 ORDER BY L.Id DESC) AS ULat,
                 (SELECT TOP 1 L.Longitude FROM [dbo].[LocalizacaoUsuarioNovo] L WHERE L.IdAvaliacao = A.Id AND L.Ativo = 1 ORDER BY L.Id DESC) AS ULon,
                 (SELECT TOP 1 R.Maximo FROM [dbo].[Regra] R WHERE R.IdEmpresa = A.IdEmpresa AND R.IdTipoRegra = 2212 AND R.Ativo = 1 ORDER BY R.Id DESC) AS Raio
          FROM [dbo].[AvaliacaoCliente] AC
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
          INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
          OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                       FROM [dbo].[ClienteEndereco] CE
                       INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                       INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                       INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                       WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                       ORDER BY CE.Id DESC) E
          INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
          WHERE AC.Id = @IdAvaliacaoCliente AND A.IdEmpresa = @IdEmpresa) X
END
