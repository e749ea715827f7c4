CREATE PROCEDURE [dbo].[SelectUsuario]
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active user with the current role (and its type), the current superior and the image
    -- address (the image folder's address before the file name).
    SELECT U.Id, U.Codigo, U.Nome, U.Descricao, U.CPF, U.[Login], U.Senha, U.IdEmpresa,
           C.Id AS IdCargo, C.Nome AS Cargo, C.IdTipoCargo,
           @CaminhoImagem + U.Imagem AS Imagem,
           S.Id AS IdSuperior, S.Nome AS Superior,
           U.Celular, U.Ferista, U.Terceiro, U.Ativo, U.DataInclusao, U.DataAtualizacao
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.Id = @IdUsuario
      AND U.Ativo = 1
END
