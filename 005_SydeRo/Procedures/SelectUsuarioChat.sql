CREATE PROCEDURE [dbo].[SelectUsuarioChat]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The other active users of the company, by name, each with the current role, branch,
    -- superior and the image address.
    SELECT S.Nome AS NomeSuperior, S.Id AS IdSuperior, U.Id AS IdUsuario, U.Codigo, U.Nome AS NomeUsuario,
           C.Nome AS CargoUsuario, C.Id AS IdCargoUsuario, F.Nome AS FilialUsuario, F.Id AS IdFilialUsuario,
           @CaminhoImagem + U.Imagem AS ImagemUsuario
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] F ON F.Id = UF.IdFilial
    LEFT JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Id <> @IdUsuario
      AND U.Ativo = 1
    ORDER BY U.Nome
END
