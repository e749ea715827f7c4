CREATE PROCEDURE [dbo].[SelectSegmento]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active segments, by name.
    SELECT S.Id, S.IdEmpresa, S.Codigo, S.Descricao, S.Nome, S.Ativo, S.DataInclusao, S.DataAtualizacao
    FROM [dbo].[Segmento] S
    WHERE S.IdEmpresa = @IdEmpresa
      AND S.Ativo = 1
    ORDER BY S.Nome
END
