CREATE PROCEDURE [dbo].[SelectFormularioFluxo]
    @IdUsuario INT
AS
BEGIN
    -- The active flow steps of the active forms linked to the user's current roles, with the
    -- step type's name, by form and order.
    SELECT FF.Id, FF.Ativo, FF.IdFormulario, FF.IdTipoFormularioFluxo, V.Nome AS TipoFormularioFluxo, FF.Permite, FF.Ordem
    FROM [dbo].[FormularioFluxo] FF
    INNER JOIN [dbo].[Formulario] F ON F.Id = FF.IdFormulario
    INNER JOIN [dbo].[Valor] V ON V.Id = FF.IdTipoFormularioFluxo
    WHERE FF.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY FF.IdFormulario, FF.Ordem, FF.Id
END
