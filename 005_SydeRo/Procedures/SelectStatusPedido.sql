CREATE PROCEDURE [dbo].[SelectStatusPedido]
    @IdEmpresa INT
AS
BEGIN
    -- The active order statuses (domain 4600; they belong to no company), in code order.
    SELECT V.Id, V.Nome, CAST(ROW_NUMBER() OVER (ORDER BY V.Id) AS INT) AS Ordem, V.Ativo
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 4600
      AND V.Ativo = 1
    ORDER BY V.Id
END
