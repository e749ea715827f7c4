CREATE PROCEDURE [dbo].[SelectTipoRelatoriosAutomaticosEmail]
AS
BEGIN
    -- The active kinds of automatic report e-mail, by name.
    SELECT T.Id, T.Nome, T.Descricao
    FROM [dbo].[TipoRelatoriosAutomaticosEmail] T
    WHERE T.Ativo = 1
    ORDER BY T.Nome
END
