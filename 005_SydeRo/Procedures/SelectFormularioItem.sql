CREATE PROCEDURE [dbo].[SelectFormularioItem]
    @IdUsuario INT
AS
BEGIN
    -- The active items (product, category, subcategory, family or brand) of the active forms
    -- linked to the user's current roles.
    SELECT FI.Id, FI.Ativo, FI.IdFormulario, FI.IdProduto, FI.IdCategoria, FI.IdSubCategoria, FI.IdFamilia, FI.IdMarca, FI.Ordem
    FROM [dbo].[FormularioItem] FI
    INNER JOIN [dbo].[Formulario] F ON F.Id = FI.IdFormulario
    WHERE FI.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY FI.IdFormulario, FI.Ordem, FI.Id
END
