CREATE PROCEDURE [dbo].[SelectUsuarioCliente]
    @IdUsuario INT,
    @Data NVARCHAR(30) = NULL
AS
BEGIN
    -- The user's active wallet links to active clients; a @Data keeps the links whose client or
    -- link was included or changed on or after it, NULL (the login passes it so) keeps all.
    SELECT UC.Id, UC.Ativo, UC.IdUsuario, UC.IdCliente
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.Ativo = 1
      AND (@Data IS NULL
           OR ISNULL(C.DataAtualizacao, C.DataInclusao) >= CAST(@Data AS DATETIME)
           OR ISNULL(UC.DataAtualizacao, UC.DataInclusao) >= CAST(@Data AS DATETIME))
    ORDER BY UC.IdCliente
END
