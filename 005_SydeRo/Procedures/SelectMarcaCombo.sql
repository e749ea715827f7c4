CREATE PROCEDURE [dbo].[SelectMarcaCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active brands, for a combo box.
    SELECT M.Id, M.Nome, M.Descricao, M.Codigo, M.Imagem, M.IdEmpresa
    FROM [dbo].[Marca] M
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
    ORDER BY M.Nome
END
