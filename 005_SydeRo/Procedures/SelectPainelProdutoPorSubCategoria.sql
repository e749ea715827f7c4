CREATE PROCEDURE [dbo].[SelectPainelProdutoPorSubCategoria]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdSuperior INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The sales panel by product, second level: per product of the subcategory @IdSuperior, by
    -- name, the value of its items in the company's orders placed in the period (whole days; price
    -- times quantity), with the product's image. @IdUsuario is the user asking.
    SELECT PR.Id AS IdHierarquia, PR.Nome AS Descricao, PR.Imagem, CAST(NULL AS VARCHAR(10)) AS Cargo, CAST(NULL AS VARCHAR(10)) AS Filial,
           CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS ValorFaturamento
    FROM [dbo].[Pedido] PE
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = PE.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto AND PR.IdSubCategoria = @IdSuperior
    WHERE PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1
      AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    GROUP BY PR.Id, PR.Nome, PR.Imagem
    ORDER BY PR.Nome, PR.Id
END
