CREATE PROCEDURE [dbo].[SelectFiltro_Produto]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Product filter options: the company's active products by name.
    SELECT P.Id, P.Nome
    FROM [dbo].[Produto] P
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
    ORDER BY P.Nome
END
