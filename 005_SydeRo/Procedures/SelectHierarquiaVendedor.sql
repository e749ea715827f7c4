CREATE PROCEDURE [dbo].[SelectHierarquiaVendedor]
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
    -- The sales panel by seller, first level: per superior of the sellers (their current active
    -- hierarchy), by name, the value of the company's orders its sellers placed in the period
    -- (whole days; the items' price times quantity), with the superior's image, current cargo and
    -- filial. The lists (ids joined by commas, NULL or empty: all) narrow the sellers by their
    -- current diretoria, regional, filial and cargo and by id; @IdUsuario is the user asking.
    SELECT S.Id AS IdHierarquia, S.Nome AS Descricao, S.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial,
           CAST(SUM(I.Valor * I.Quantidade) AS DECIMAL(18, 2)) AS ValorFaturamento
    FROM [dbo].[Pedido] PE
    INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = PE.Id AND I.Ativo = 1
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = PE.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
    INNER JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = S.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = S.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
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
    GROUP BY S.Id, S.Nome, S.Imagem, CG.Nome, FI.Nome
    ORDER BY S.Nome, S.Id
END
