CREATE PROCEDURE [dbo].[SelectFiltroCronograma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Schedule filter options: the company's active facilities schedules by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[FacilitiesCronograma] C
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
    ORDER BY C.Nome
END
