CREATE PROCEDURE [dbo].[SelectTipologia]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active typologies, by name.
    SELECT T.Id, T.Nome, T.Descricao, T.IdEmpresa, T.Ativo, T.DataInclusao, T.DataAtualizacao
    FROM [dbo].[Tipologia] T
    WHERE T.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
    ORDER BY T.Nome
END
