CREATE PROCEDURE [dbo].[SelectCategoriaMaterial]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active material categories, by name.
    SELECT C.Id, C.Codigo, C.Nome, C.Descricao, C.Ativo, C.DataInclusao, C.DataAtualizacao
    FROM [dbo].[CategoriaMaterial] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
