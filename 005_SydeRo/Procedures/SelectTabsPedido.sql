CREATE PROCEDURE [dbo].[SelectTabsPedido]
AS
BEGIN
    -- The app's order tabs: the active order statuses (domain 4600), in code order.
    SELECT V.Id AS IdTipoStatusPedido, V.Nome
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 4600
      AND V.Ativo = 1
    ORDER BY V.Id
END
