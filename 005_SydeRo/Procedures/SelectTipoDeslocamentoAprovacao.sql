CREATE PROCEDURE [dbo].[SelectTipoDeslocamentoAprovacao]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active approval types for trips, by name.
    SELECT T.Id, T.Nome, T.Descricao, T.IdEmpresa, T.Ativo, T.DataInclusao, T.DataAtualizacao
    FROM [dbo].[TipoDeslocamentoAprovacao] T
    WHERE T.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
    ORDER BY T.Nome
END
