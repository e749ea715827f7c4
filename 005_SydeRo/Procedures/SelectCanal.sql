CREATE PROCEDURE [dbo].[SelectCanal]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active channels, by name.
    SELECT C.Id, C.Nome, C.Descricao, C.IdEmpresa, C.Ativo, C.DataInclusao, C.DataAtualizacao
    FROM [dbo].[Canal] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
