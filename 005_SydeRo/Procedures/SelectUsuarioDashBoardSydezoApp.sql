CREATE PROCEDURE [dbo].[SelectUsuarioDashBoardSydezoApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The users of the dashboard: the user and the active users under it in the company, with
    -- their CPF and current branch (store), by name.
    SELECT U.Id, U.Nome, U.CPF, FI.Nome AS Loja
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (U.Id = @IdUsuario OR U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H
                                         WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL))
    ORDER BY U.Nome
END
