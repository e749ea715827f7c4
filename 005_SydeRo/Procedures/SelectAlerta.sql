CREATE PROCEDURE [dbo].[SelectAlerta]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active alerts meant for the user: an alert limited to roles, directorates,
    -- regionals or branches reaches the user only when the user's current role, directorate,
    -- regional or branch is among them. By time and title.
    SELECT A.Id, A.Titulo, A.Descricao, A.IdTipoAlerta, A.Hora, A.Ativo
    FROM [dbo].[Alerta] A
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[AlertaCargo] X WHERE X.IdAlerta = A.Id AND X.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[AlertaCargo] X INNER JOIN [dbo].[UsuarioCargo] U ON U.IdCargo = X.IdCargo
                      WHERE X.IdAlerta = A.Id AND X.Ativo = 1 AND U.IdUsuario = @IdUsuario AND U.Ativo = 1 AND U.DataFim IS NULL))
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[AlertaDiretoria] X WHERE X.IdAlerta = A.Id AND X.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[AlertaDiretoria] X INNER JOIN [dbo].[UsuarioDiretoria] U ON U.IdDiretoria = X.IdDiretoria
                      WHERE X.IdAlerta = A.Id AND X.Ativo = 1 AND U.IdUsuario = @IdUsuario AND U.Ativo = 1 AND U.DataFim IS NULL))
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[AlertaRegional] X WHERE X.IdAlerta = A.Id AND X.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[AlertaRegional] X INNER JOIN [dbo].[UsuarioRegional] U ON U.IdRegional = X.IdRegional
                      WHERE X.IdAlerta = A.Id AND X.Ativo = 1 AND U.IdUsuario = @IdUsuario AND U.Ativo = 1 AND U.DataFim IS NULL))
      AND (NOT EXISTS (SELECT 1 FROM [dbo].[AlertaFilial] X WHERE X.IdAlerta = A.Id AND X.Ativo = 1)
           OR EXISTS (SELECT 1 FROM [dbo].[AlertaFilial] X INNER JOIN [dbo].[UsuarioFilial] U ON U.IdFilial = X.IdFilial
                      WHERE X.IdAlerta = A.Id AND X.Ativo = 1 AND U.IdUsuario = @IdUsuario AND U.Ativo = 1 AND U.DataFim IS NULL))
    ORDER BY A.Hora, A.Titulo
END
