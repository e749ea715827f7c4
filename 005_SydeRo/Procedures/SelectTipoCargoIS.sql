CREATE PROCEDURE [dbo].[SelectTipoCargoIS]
    @IdEmpresa INT
AS
BEGIN
    -- The active roles of school contacts, by name (the same for every company: the table has no
    -- company).
    SELECT T.Id, T.Nome, T.Ativo, T.DataInclusao, T.DataAtualizacao
    FROM [dbo].[TipoCargoIS] T
    WHERE T.Ativo = 1
    ORDER BY T.Nome
END
