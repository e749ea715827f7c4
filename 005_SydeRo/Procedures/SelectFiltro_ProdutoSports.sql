CREATE PROCEDURE [dbo].[SelectFiltro_ProdutoSports]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Sports product filter options: the company's active sports products by name.
    SELECT P.Id, P.Nome
    FROM [dbo].[ProdutoSports] P
    WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
    ORDER BY P.Nome
END
