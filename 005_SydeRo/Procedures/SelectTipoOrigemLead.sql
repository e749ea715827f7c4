CREATE PROCEDURE [dbo].[SelectTipoOrigemLead]
    @IdEmpresa INT
AS
BEGIN
    -- The active lead origins (they belong to no company), by name.
    SELECT T.Id, T.Nome, T.IdTipoOrigemLead
    FROM [dbo].[TipoOrigemLead] T
    WHERE T.Ativo = 1
    ORDER BY T.Nome
END
