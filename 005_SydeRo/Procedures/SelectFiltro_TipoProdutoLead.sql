CREATE PROCEDURE [dbo].[SelectFiltro_TipoProdutoLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Lead product type filter options: the active types (they belong to no company and carry no name, so the id names each), in id order.
    SELECT T.Id, CAST(T.Id AS VARCHAR(10)) AS Nome
    FROM [dbo].[TipoProdutoLead] T
    WHERE T.Ativo = 1
    ORDER BY T.Id
END
