CREATE PROCEDURE [dbo].[SelectTipoRotaJustificativa]
    @IdEmpresa INT
AS
BEGIN
    -- The active route justification kinds of the company and those shared by every company (no
    -- company), by name.
    SELECT T.Id, T.Nome, T.IdEmpresa, T.Ativo
    FROM [dbo].[TipoRotaJustificativa] T
    WHERE (T.IdEmpresa = @IdEmpresa OR T.IdEmpresa IS NULL)
      AND T.Ativo = 1
    ORDER BY T.Nome
END
