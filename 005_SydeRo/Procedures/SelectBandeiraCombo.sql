CREATE PROCEDURE [dbo].[SelectBandeiraCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active brands, for a combo box.
    SELECT B.Id, B.Ativo, B.DataInclusao, B.DataAtualizacao, B.IdEmpresa, B.IdRede, B.Codigo, B.Logo, B.Nome
    FROM [dbo].[Bandeira] B
    WHERE B.IdEmpresa = @IdEmpresa
      AND B.Ativo = 1
    ORDER BY B.Nome
END
