CREATE PROCEDURE [dbo].[SelectFiltro_Familia]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Family filter options: the company's active product families by name.
    SELECT F.Id, F.Nome
    FROM [dbo].[Familia] F
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1
    ORDER BY F.Nome
END
