CREATE PROCEDURE [dbo].[SelectTipoAgendaJustificativa]
    @IdEmpresa INT
AS
BEGIN
    -- The active justification kinds of the company and those shared by every company (no
    -- company), by name.
    SELECT T.Id, T.Nome, T.IdEmpresa
    FROM [dbo].[TipoAgendaJustificativa] T
    WHERE (T.IdEmpresa = @IdEmpresa OR T.IdEmpresa IS NULL)
      AND T.Ativo = 1
    ORDER BY T.Nome
END
