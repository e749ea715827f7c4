CREATE PROCEDURE [dbo].[SelectFormularioCategoria]
    @IdUsuario INT
AS
BEGIN
    -- The active categories of the active forms linked to the user's current roles, one row
    -- per active subcategory of each, with the category's name, description, family and code.
    SELECT FCa.Id, FCa.Ativo, FCa.IdFormulario, C.Id AS IdCategoria, S.Id AS IdSubCategoria, C.Nome, C.Descricao, C.IdFamilia, C.Codigo
    FROM [dbo].[FormularioCategoria] FCa
    INNER JOIN [dbo].[Formulario] F ON F.Id = FCa.IdFormulario
    INNER JOIN [dbo].[Categoria] C ON C.Id = FCa.IdCategoria
    LEFT JOIN [dbo].[SubCategoria] S ON S.IdCategoria = C.Id AND S.Ativo = 1
    WHERE FCa.Ativo = 1
      AND F.Ativo = 1
      AND C.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY FCa.IdFormulario, C.Nome, S.Nome
END
