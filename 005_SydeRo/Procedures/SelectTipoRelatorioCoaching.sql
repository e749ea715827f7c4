CREATE PROCEDURE [dbo].[SelectTipoRelatorioCoaching]
AS
BEGIN
    -- The coaching form kinds a coaching report is made of: pre-coaching, coaching and
    -- post-coaching (form kinds 400 to 402).
    SELECT V.Id, V.Nome, V.Descricao, V.IdDominio
    FROM [dbo].[Valor] V
    WHERE V.Id BETWEEN 400 AND 402
      AND V.Ativo = 1
    ORDER BY V.Id
END
