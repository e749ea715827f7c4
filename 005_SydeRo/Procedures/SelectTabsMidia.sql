CREATE PROCEDURE [dbo].[SelectTabsMidia]
AS
BEGIN
    -- The training tabs: the active media kinds (domain 2700), in their code order.
    SELECT V.Id AS IdTipoMidiaOrigem, V.Id AS IdTipoMidia, V.Nome
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 2700
      AND V.Ativo = 1
    ORDER BY V.Id
END
