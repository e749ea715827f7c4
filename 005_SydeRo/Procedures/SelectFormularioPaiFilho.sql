CREATE PROCEDURE [dbo].[SelectFormularioPaiFilho]
    @IdUsuario INT
AS
BEGIN
    -- The active parent/child links whose parent is an active form linked to the user's
    -- current roles.
    SELECT PF.Id, PF.Ativo, PF.IdFormularioPai, PF.IdFormularioFilho
    FROM [dbo].[FormularioPaiFilho] PF
    INNER JOIN [dbo].[Formulario] F ON F.Id = PF.IdFormularioPai
    WHERE PF.Ativo = 1
      AND F.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FormularioCargo] FC
                  INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = FC.IdCargo
                  WHERE FC.IdFormulario = F.Id AND FC.Ativo = 1
                    AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1 AND UC.DataFim IS NULL)
    ORDER BY PF.IdFormularioPai, PF.IdFormularioFilho
END
