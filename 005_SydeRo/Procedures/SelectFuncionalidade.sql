CREATE PROCEDURE [dbo].[SelectFuncionalidade]
    @IdTipoArea INT
AS
BEGIN
    -- The active features placed in an area of the front end @IdTipoArea (800 web, 801 app), by
    -- name.
    SELECT F.Id, F.Nome
    FROM [dbo].[Funcionalidade] F
    WHERE F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[AreaFuncionalidade] AF
                  WHERE AF.IdFuncionalidade = F.Id AND AF.IdTipoFuncionalidade = @IdTipoArea AND AF.Ativo = 1)
    ORDER BY F.Nome
END
