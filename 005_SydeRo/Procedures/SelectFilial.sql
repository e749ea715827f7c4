CREATE PROCEDURE [dbo].[SelectFilial]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active branches, by name.
    SELECT F.Id, F.Codigo, F.Nome, F.Sigla, F.Descricao, F.IdEmpresa
    FROM [dbo].[Filial] F
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
    ORDER BY F.Nome
END
