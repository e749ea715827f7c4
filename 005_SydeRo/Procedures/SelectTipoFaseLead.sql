CREATE PROCEDURE [dbo].[SelectTipoFaseLead]
    @IdEmpresa INT
AS
BEGIN
    -- The active lead phases (they belong to no company), in the order they were set up.
    SELECT T.Id, T.Nome
    FROM [dbo].[TipoFaseLead] T
    WHERE T.Ativo = 1
    ORDER BY T.Id
END
