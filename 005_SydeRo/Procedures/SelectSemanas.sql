CREATE PROCEDURE [dbo].[SelectSemanas]
AS
BEGIN
    -- The days of the week (domain 5900), Sunday first.
    SELECT V.Id, V.Nome
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 5900
      AND V.Ativo = 1
    ORDER BY V.Id
END
