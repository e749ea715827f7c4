CREATE PROCEDURE [dbo].[SelectCargaAgendaIS]
AS
BEGIN
    -- Today's daily agenda of the IS company (62): every active link between an active user and
    -- an active client of that company, for today's date.
    SELECT L.IdUsuario, L.IdCliente, CAST(CAST(GETDATE() AS DATE) AS DATETIME) AS DataReferencia
    FROM [dbo].[UsuarioCliente] L
    INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = L.IdCliente
    WHERE L.Ativo = 1
      AND U.Ativo = 1
      AND C.Ativo = 1
      AND U.IdEmpresa = 62
      AND C.IdEmpresa = 62
    ORDER BY L.IdUsuario, L.IdCliente
END
