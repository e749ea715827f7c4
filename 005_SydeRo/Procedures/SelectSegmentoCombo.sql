CREATE PROCEDURE [dbo].[SelectSegmentoCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active segments, for a combo box.
    SELECT S.Id, S.Nome, S.Codigo, S.Descricao, S.IdEmpresa
    FROM [dbo].[Segmento] S
    WHERE S.IdEmpresa = @IdEmpresa
      AND S.Ativo = 1
    ORDER BY S.Nome
END
