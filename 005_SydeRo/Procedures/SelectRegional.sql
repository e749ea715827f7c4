CREATE PROCEDURE [dbo].[SelectRegional]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active regions, by name.
    SELECT R.Id, R.Codigo, R.Nome, R.Descricao, R.IdCanal, R.IdEmpresa
    FROM [dbo].[Regional] R
    WHERE R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    ORDER BY R.Nome
END
