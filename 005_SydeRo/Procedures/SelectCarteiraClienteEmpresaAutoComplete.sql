CREATE PROCEDURE [dbo].[SelectCarteiraClienteEmpresaAutoComplete]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active clients in the user's wallet for an autocomplete: id and name, by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
