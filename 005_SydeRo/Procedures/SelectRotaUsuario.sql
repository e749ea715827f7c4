CREATE PROCEDURE [dbo].[SelectRotaUsuario]
    @IdRota INT
AS
BEGIN
    -- The users linked to the route (active links), by name.
    SELECT RU.Id, RU.IdRota, R.Nome AS Rota, RU.IdUsuario, U.Nome AS Usuario
    FROM [dbo].[RotaUsuario] RU
    INNER JOIN [dbo].[Rota] R ON R.Id = RU.IdRota
    INNER JOIN [dbo].[Usuario] U ON U.Id = RU.IdUsuario
    WHERE RU.IdRota = @IdRota AND RU.Ativo = 1
    ORDER BY U.Nome
END
