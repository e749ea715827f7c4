CREATE PROCEDURE [dbo].[SelectFuncionarioApp]
    @IdEmpresa INT,
    @CaminhoImagemPerfil NVARCHAR(500)
AS
BEGIN
    -- The company's active users (its staff), by name, each with the description, falling back
    -- to the current role, and the picture's address.
    SELECT U.Id, U.Ativo, U.Nome, ISNULL(U.Descricao, C.Nome) AS Descricao, @CaminhoImagemPerfil + U.Imagem AS Imagem
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
    ORDER BY U.Nome
END
