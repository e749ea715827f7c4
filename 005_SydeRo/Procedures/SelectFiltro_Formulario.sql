CREATE PROCEDURE [dbo].[SelectFiltro_Formulario]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Form filter options: the company's active forms by name.
    SELECT F.Id, F.Nome
    FROM [dbo].[Formulario] F
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1
    ORDER BY F.Nome
END
