CREATE PROCEDURE [dbo].[SelectFiltro_Predio]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Building filter options: the company's active clients that have an active facilities schedule, by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[Cliente] C
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FacilitiesCronograma] FC WHERE FC.IdCliente = C.Id AND FC.IdEmpresa = @IdEmpresa AND FC.Ativo = 1)
    ORDER BY C.Nome
END
