CREATE PROCEDURE [dbo].[SelectClienteRedeSocial]
    @Id INT
AS
BEGIN
    -- The active social network addresses of the client @Id.
    SELECT TOP 1 R.Id, R.IdCliente, R.Facebook, R.Instagram, R.Linkedin, R.TikTok
    FROM [dbo].[ClienteRedeSocial] R
    WHERE R.IdCliente = @Id
      AND R.Ativo = 1
    ORDER BY R.Id DESC
END
