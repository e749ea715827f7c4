CREATE PROCEDURE [dbo].[SelectUsuarioMultiplaEscolha]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active users other than the one asking, by name, each with the current
    -- role and its type and the current superior, for a question answered by choosing users.
    SELECT U.Id, U.Ativo, U.Codigo, U.Nome, U.IdEmpresa, C.Id AS IdCargo, C.Nome AS Cargo, C.IdTipoCargo,
           U.Imagem, H.IdSuperior, S.Nome AS Superior
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND U.Id <> @IdUsuario
    ORDER BY U.Nome
END
