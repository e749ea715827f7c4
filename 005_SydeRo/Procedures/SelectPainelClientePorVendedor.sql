CREATE PROCEDURE [dbo].[SelectPainelClientePorVendedor]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdSuperior INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The sales panel by client, second level: per client of the company's orders the seller
    -- @IdSuperior placed in the period (whole days), by name, the orders' value (the items' price
    -- times quantity), with the client's logo. @IdUsuario is the user asking.
    SELECT C.Id AS IdHierarquia, C.Nome AS Descricao, C.Logo AS Imagem, CAST(NULL AS VARCHAR(10)) AS Cargo, CAST(NULL AS VARCHAR(10)) AS Filial,
           CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS ValorFaturamento
    FROM [dbo].[Pedido] PE
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = PE.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = PE.IdCliente
    WHERE PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1 AND PE.IdUsuario = @IdSuperior
      AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    GROUP BY C.Id, C.Nome, C.Logo
    ORDER BY C.Nome, C.Id
END
