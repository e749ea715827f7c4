CREATE PROCEDURE [dbo].[SelectBandeirasCampanhas]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active bandeiras whose rede has an active campaign, by name.
    SELECT B.Id, B.IdEmpresa, B.IdRede, B.Codigo, B.Logo, B.Nome
    FROM [dbo].[Bandeira] B
    WHERE B.IdEmpresa = @IdEmpresa AND B.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[Campanha] CA WHERE CA.IdRede = B.IdRede AND CA.IdEmpresa = @IdEmpresa AND CA.Ativo = 1)
    ORDER BY B.Nome, B.Id
END
