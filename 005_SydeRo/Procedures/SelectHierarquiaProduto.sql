CREATE PROCEDURE [dbo].[SelectHierarquiaProduto]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The sales panel by product, first level: per product subcategory, by name, the value of the
    -- items of its products in the company's orders placed in the period (whole days; price times
    -- quantity), with the category as Cargo. The lists (ids joined by commas, NULL or empty: all)
    -- narrow the orders' sellers by their current diretoria, regional, filial and cargo and by id;
    -- @IdUsuario is the user asking.
    SELECT SC.Id AS IdHierarquia, SC.Nome AS Descricao, CAST(NULL AS VARCHAR(10)) AS Imagem, CA.Nome AS Cargo, CAST(NULL AS VARCHAR(10)) AS Filial,
           CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS ValorFaturamento
    FROM [dbo].[Pedido] PE
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = PE.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
    INNER JOIN [dbo].[SubCategoria] SC ON SC.Id = PR.IdSubCategoria
    LEFT JOIN [dbo].[Categoria] CA ON CA.Id = SC.IdCategoria
    WHERE PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1
      AND CAST(PE.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = PE.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = PE.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = PE.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdCargo, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = PE.IdUsuario AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0))
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(PE.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
    GROUP BY SC.Id, SC.Nome, CA.Nome
    ORDER BY SC.Nome, SC.Id
END
