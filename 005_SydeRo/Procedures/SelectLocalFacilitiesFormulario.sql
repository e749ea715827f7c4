CREATE PROCEDURE [dbo].[SelectLocalFacilitiesFormulario]
    @IdUsuario INT
AS
BEGIN
    -- The active links between the active facilities locations and the active forms of the
    -- user's company.
    SELECT LF.Id, LF.IdLocalFacilities, LF.IdFormulario, LF.Ativo
    FROM [dbo].[LocalFacilitiesFormulario] LF
    INNER JOIN [dbo].[LocalFacilities] L ON L.Id = LF.IdLocalFacilities
    INNER JOIN [dbo].[Formulario] F ON F.Id = LF.IdFormulario
    INNER JOIN [dbo].[Usuario] U ON U.IdEmpresa = F.IdEmpresa
    WHERE U.Id = @IdUsuario
      AND LF.Ativo = 1
      AND L.Ativo = 1
      AND F.Ativo = 1
    ORDER BY LF.IdLocalFacilities, LF.IdFormulario
END
