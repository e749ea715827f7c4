CREATE PROCEDURE [dbo].[SelectMaterialBandeiraPorEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The active links of the company's active materials to banners.
    SELECT MB.Id, MB.Ativo, MB.IdMaterial, MB.IdBandeira
    FROM [dbo].[MaterialBandeira] MB
    INNER JOIN [dbo].[Material] M ON M.Id = MB.IdMaterial
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
      AND MB.Ativo = 1
    ORDER BY MB.IdMaterial, MB.IdBandeira
END
