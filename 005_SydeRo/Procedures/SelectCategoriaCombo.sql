CREATE PROCEDURE [dbo].[SelectCategoriaCombo]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active categories, for a combo box.
    SELECT C.Id, C.Nome, C.Descricao, C.Codigo, C.IdEmpresa, C.IdFamilia
    FROM [dbo].[Categoria] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
