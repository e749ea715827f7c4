CREATE PROCEDURE [dbo].[SelectAreaFuncionalidade]
    @IdUsuario INT,
    @IdTipoArea INT,
    @IdEmpresa INT
AS
BEGIN
    -- The menu of the front end @IdTipoArea (800 web, 801 app) for the user: the active features
    -- of its areas that the user's current role in the company is granted, by area and feature
    -- name.
    SELECT AF.Id, AF.IdArea, V.Nome AS Area, AF.IdFuncionalidade, F.Nome AS Funcionalidade,
           F.IdTipoFuncionalidade, AF.CasseIcone, AF.UrlFuncionalidade
    FROM [dbo].[AreaFuncionalidade] AF
    INNER JOIN [dbo].[Funcionalidade] F ON F.Id = AF.IdFuncionalidade
    LEFT JOIN [dbo].[Valor] V ON V.Id = AF.IdTipoFuncionalidade
    WHERE AF.IdTipoFuncionalidade = @IdTipoArea
      AND AF.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] UC
                  INNER JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
                  INNER JOIN [dbo].[FuncionalidadeCargo] FC ON FC.IdCargo = C.Id
                  WHERE UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL
                    AND C.IdEmpresa = @IdEmpresa AND FC.IdFuncionalidade = F.Id AND FC.Ativo = 1)
    ORDER BY AF.IdArea, F.Nome
END
