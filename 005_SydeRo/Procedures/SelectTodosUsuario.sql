CREATE PROCEDURE [dbo].[SelectTodosUsuario]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active users, by name, with their current role and superior.
    SELECT U.Id, U.Codigo, U.Nome, U.CPF, U.Login, U.IdEmpresa, U.Celular, U.Ferista, U.Terceiro,
           ISNULL(C.Id, 0) AS IdCargo, C.Nome AS Cargo, ISNULL(C.IdTipoCargo, 0) AS IdTipoCargo,
           H.IdSuperior, S.Nome AS Superior
    FROM [dbo].[Usuario] U
    OUTER APPLY (SELECT TOP 1 X.Id, X.Nome, X.IdTipoCargo FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] X ON X.Id = UC.IdCargo
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC) C
    OUTER APPLY (SELECT TOP 1 UH.IdSuperior FROM [dbo].[UsuarioHierarquia] UH
                 WHERE UH.IdUsuario = U.Id AND UH.Ativo = 1 AND UH.DataFim IS NULL ORDER BY UH.Id DESC) H
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
    ORDER BY U.Nome
END
