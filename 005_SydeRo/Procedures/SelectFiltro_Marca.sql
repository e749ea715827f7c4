CREATE PROCEDURE [dbo].[SelectFiltro_Marca]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Brand filter options: the company's active brands by name.
    SELECT M.Id, M.Nome
    FROM [dbo].[Marca] M
    WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1
    ORDER BY M.Nome
END
