CREATE PROCEDURE [dbo].[SelectTipoTabMidia]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active media tabs, in their order.
    SELECT T.Id, T.Nome, T.Ordem
    FROM [dbo].[TipoTabMidia] T
    WHERE T.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
    ORDER BY T.Ordem, T.Nome
END
