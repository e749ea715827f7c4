CREATE PROCEDURE [dbo].[SelectClienteEmail]
    @IdCliente INT
AS
BEGIN
    -- The client's active e-mail addresses, by address.
    SELECT E.Id, E.IdCliente, C.Nome AS Cliente, E.Email
    FROM [dbo].[ClienteEmail] E
    INNER JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    WHERE E.IdCliente = @IdCliente
      AND E.Ativo = 1
    ORDER BY E.Email
END
