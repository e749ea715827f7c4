CREATE PROCEDURE [dbo].[SelectUsuarioDetalhado]
    @IdUsuario INT
AS
BEGIN
    -- One user in detail: the user's columns with the company and the current role, superior,
    -- directorate, regional and branch.
    SELECT U.Id, U.Codigo, U.Nome, U.CPF, U.Login, U.Email, U.Celular, U.IdEmpresa, E.Nome AS Empresa,
           (SELECT TOP 1 C.Nome FROM [dbo].[UsuarioCargo] X INNER JOIN [dbo].[Cargo] C ON C.Id = X.IdCargo WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS Cargo,
           (SELECT TOP 1 S.Nome FROM [dbo].[UsuarioHierarquia] X INNER JOIN [dbo].[Usuario] S ON S.Id = X.IdSuperior WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS Superior,
           (SELECT TOP 1 D.Nome FROM [dbo].[UsuarioDiretoria] X INNER JOIN [dbo].[Diretoria] D ON D.Id = X.IdDiretoria WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS Diretoria,
           (SELECT TOP 1 R.Nome FROM [dbo].[UsuarioRegional] X INNER JOIN [dbo].[Regional] R ON R.Id = X.IdRegional WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS Regional,
           (SELECT TOP 1 F.Nome FROM [dbo].[UsuarioFilial] X INNER JOIN [dbo].[Filial] F ON F.Id = X.IdFilial WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS Filial,
           U.Ativo, U.DataInclusao
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[Empresa] E ON E.Id = U.IdEmpresa
    WHERE U.Id = @IdUsuario
END
