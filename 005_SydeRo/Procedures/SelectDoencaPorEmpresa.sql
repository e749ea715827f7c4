CREATE PROCEDURE [dbo].[SelectDoencaPorEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active illnesses and allergies, by name.
    SELECT D.Id, D.Ativo, D.DataInclusao, D.DataAtualizacao, D.Nome, D.IdEmpresa, D.IdTipoDoenca
    FROM [dbo].[Doenca] D
    WHERE D.IdEmpresa = @IdEmpresa AND D.Ativo = 1
    ORDER BY D.Nome
END
