CREATE PROCEDURE [dbo].[SelectDiretoria]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active directorates, by name.
    SELECT D.Id, D.Nome, D.Codigo, D.Descricao, D.IdEmpresa
    FROM [dbo].[Diretoria] D
    WHERE D.IdEmpresa = @IdEmpresa
      AND D.Ativo = 1
    ORDER BY D.Nome
END
