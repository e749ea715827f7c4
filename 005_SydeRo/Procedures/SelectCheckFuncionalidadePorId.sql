CREATE PROCEDURE [dbo].[SelectCheckFuncionalidadePorId]
    @IdEmpresa INT,
    @IdCheckFuncionalidade INT
AS
BEGIN
    -- One check-in of the company's functionalities: the store and its position, the user's
    -- positions at check-in and check-out (none before the check-out), their distances to the store in metres, the user's last
    -- position sent from that store and the company's check-in radius rule (2212, its Maximo).
    SELECT X.Id, X.Ativo, X.DataInclusao, X.DataAtualizacao, X.Cliente, CAST(X.CLat AS VARCHAR(30)) AS ClienteLatitude, CAST(X.CLon AS VARCHAR(30)) AS ClienteLongitude, X.ClienteEndereco,
           X.Executor, CAST(X.InLat AS VARCHAR(30)) AS ExecutorLatitudeIn, CAST(X.InLon AS VARCHAR(30)) AS ExecutorLongitudeIn,
           CAST(X.OutLat AS VARCHAR(30)) AS ExecutorLatitudeOut, CAST(X.OutLon AS VARCHAR(30)) AS ExecutorLongitudeOut,
           CAST(CAST(12742000 * ASIN(SQRT(POWER(SIN(RADIANS(X.InLat - X.CLat) / 2), 2) + COS(RADIANS(X.CLat)) * COS(RADIANS(X.InLat)) * POWER(SIN(RADIANS(X.InLon - X.CLon) / 2), 2))) AS DECIMAL(18, 0)) AS VARCHAR(30)) AS DistanciaIn,
           CAST(CAST(12742000 * ASIN(SQRT(POWER(SIN(RADIANS(X.OutLat - X.CLat) / 2), 2) + COS(RADIANS(X.CLat)) * COS(RADIANS(X.OutLat)) * POWER(SIN(RADIANS(X.OutLon - X.CLon) / 2), 2))) AS DECIMAL(18, 0)) AS VARCHAR(30)) AS DistanciaOut,
           CAST(X.ULat AS VARCHAR(30)) AS UsuarioLatitude, CAST(X.ULon AS VARCHAR(30)) AS UsuarioLongitude, CAST(X.Raio AS VARCHAR(30)) AS Raio
    FROM (SELECT CF.Id, CF.Ativo, CF.DataInclusao, CF.DataAtualizacao, C.Nome AS Cliente, C.Latitude AS CLat, C.Longitude AS CLon,
                 CONCAT(COALESCE(E.Logradouro, C.Logradouro), ', ', COALESCE(E.Numero, C.Numero), ' - ', COALESCE(E.Bairro, C.Bairro),
                        ' - ', COALESCE(E.Cidade, C.Cidade), '/', COALESCE(E.UF, C.UF)) AS ClienteEndereco,
                 U.Nome AS Executor, CF.LatitudeIn AS InLat, CF.LongitudeIn AS InLon, CASE WHEN CF.CheckOut IS NOT NULL THEN CF.LatitudeOut END AS OutLat,
                 CASE WHEN CF.CheckOut IS NOT NULL THEN CF.LongitudeOut END AS OutLon,
                 (SELECT TOP 1 L.Latitude FROM [dbo].[LocalizacaoUsuarioNovo] L WHERE L.IdUsuario = CF.IdUsuario AND L.IdCliente = CF.IdCliente AND L.Ativo = 1 ORDER BY L.Id DESC) AS ULat,
                 (SELECT TOP 1 L.Longitude FROM [dbo].[LocalizacaoUsuarioNovo] L WHERE L.IdUsuario = CF.IdUsuario AND L.IdCliente = CF.IdCliente AND L.Ativo = 1 ORDER BY L.Id DESC) AS ULon,
                 (SELECT TOP 1 R.Maximo FROM [dbo].[Regra] R WHERE R.IdEmpresa = CF.IdEmpresa AND R.IdTipoRegra = 2212 AND R.Ativo = 1 ORDER BY R.Id DESC) AS Raio
          FROM [dbo].[CheckFuncionalidade] CF
          INNER JOIN [dbo].[Cliente] C ON C.Id = CF.IdCliente
          OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                       FROM [dbo].[ClienteEndereco] CE
                       INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                       INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                       INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                       WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                       ORDER BY CE.Id DESC) E
          INNER JOIN [dbo].[Usuario] U ON U.Id = CF.IdUsuario
          WHERE CF.Id = @IdCheckFuncionalidade AND CF.IdEmpresa = @IdEmpresa) X
END
