CREATE PROCEDURE [dbo].[SelectAtualizaPedidoCyvilia]
AS
BEGIN
    -- The Cyvilia company's (66) orders integrated with a Cyvilia budget code and not yet
    -- invoiced or cancelled, whose status is to be read back. industria: the client came from
    -- Cyvilia's industry system.
    SELECT P.Id, P.CodigoIntegracao,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[CargaClienteCyvilia] K WHERE K.CNPJ = C.CNPJ AND K.[Industria] = 1)
                     THEN 1 ELSE 0 END AS BIT) AS industria
    FROM [dbo].[Pedido] P
    INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
    WHERE P.IdEmpresa = 66
      AND P.IdTipoStatusIntegracao = 4609
      AND ISNULL(P.CodigoIntegracao, '') <> ''
      AND P.IdTipoStatusPedido NOT IN (4605, 4606)
    ORDER BY P.Id
END
