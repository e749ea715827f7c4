CREATE PROCEDURE [dbo].[SelectFiltroFormularioFacilities]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Facilities form filter options: the company's active forms of the facilities service type (447) by name.
    SELECT F.Id, F.Nome
    FROM [dbo].[Formulario] F
    WHERE F.IdEmpresa = @IdEmpresa AND F.IdTipoFormulario = 447 AND F.Ativo = 1
    ORDER BY F.Nome
END
