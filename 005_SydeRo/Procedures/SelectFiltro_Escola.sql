CREATE PROCEDURE [dbo].[SelectFiltro_Escola]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- School filter options: the schools are the company's clients (SelectFiltro_Cliente).
    EXEC [dbo].[SelectFiltro_Cliente] @IdEmpresa, @IdUsuario, @IdTipoCargo
END
