CREATE PROCEDURE [dbo].[SelectSubordinados]
    @IdSuperior INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active users whose current superior is @IdSuperior, by name, each with the current
    -- role and the image address.
    SELECT H.IdSuperior, U.Id AS IdUsuario, U.Codigo, U.Nome, C.Nome AS Cargo, C.Id AS IdCargo,
           @CaminhoImagem + U.Imagem AS Imagem, U.Ferista, U.Terceiro
    FROM [dbo].[UsuarioHierarquia] H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    WHERE H.IdSuperior = @IdSuperior
      AND H.Ativo = 1
      AND H.DataFim IS NULL
      AND U.Ativo = 1
    ORDER BY U.Nome
END
