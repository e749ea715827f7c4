CREATE PROCEDURE [dbo].[SelectVerificaDuplicidadeAgenda]
    @IdUsuario INT,
    @IdCliente INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The client's active entries in the user's active agenda of that day (none: no duplicate).
    SELECT UA.Id, A.Id AS IdAgenda, UC.Id AS IdUsuarioCliente
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UA ON UA.IdAgenda = A.Id AND UA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UA.IdUsuarioCliente
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)
      AND UC.IdUsuario = @IdUsuario
      AND UC.IdCliente = @IdCliente
END
