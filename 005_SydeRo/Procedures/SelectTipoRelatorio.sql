CREATE PROCEDURE [dbo].[SelectTipoRelatorio]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active report types, by name.
    SELECT T.Id, T.Nome, T.Descricao, T.Ativo, T.DataInclusao, T.DataAtualizacao
    FROM [dbo].[TipoRelatorio] T
    WHERE T.IdEmpresa = @IdEmpresa AND T.Ativo = 1
    ORDER BY T.Nome
END
