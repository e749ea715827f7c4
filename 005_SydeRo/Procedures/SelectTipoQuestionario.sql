CREATE PROCEDURE [dbo].[SelectTipoQuestionario]
AS
BEGIN
    -- The question kinds (domain 500), in code order.
    SELECT V.Id, V.Nome
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 500
      AND V.Ativo = 1
    ORDER BY V.Id
END
