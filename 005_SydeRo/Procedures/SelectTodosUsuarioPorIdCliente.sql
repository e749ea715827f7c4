CREATE PROCEDURE [dbo].[SelectTodosUsuarioPorIdCliente]
    @IdEmpresa INT,
    @IdCliente NVARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active users who have any of the clients @IdCliente (ids joined by commas,
    -- NULL or empty: all users) in their wallet, by name, with their current role.
    SELECT U.Id, U.Codigo, U.Nome, U.CPF, U.Login, U.IdEmpresa, U.Celular, U.Ferista, U.Terceiro,
           ISNULL(C.Id, 0) AS IdCargo, C.Nome AS Cargo, ISNULL(C.IdTipoCargo, 0) AS IdTipoCargo
    FROM [dbo].[Usuario] U
    OUTER APPLY (SELECT TOP 1 X.Id, X.Nome, X.IdTipoCargo FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] X ON X.Id = UC.IdCargo
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC) C
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] W WHERE W.IdUsuario = U.Id AND W.Ativo = 1
           AND ',' + @IdCliente + ',' LIKE '%,' + CAST(W.IdCliente AS VARCHAR(10)) + ',%'))
    ORDER BY U.Nome
END
