CREATE PROCEDURE [dbo].[SelectCronogramaCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active facility schedules, for a combo box, with their client.
    SELECT F.Id, F.Nome, F.IdCliente, C.Nome AS Cliente, F.IdEmpresa, F.Imagem
    FROM [dbo].[FacilitiesCronograma] F
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
    ORDER BY F.Nome
END
