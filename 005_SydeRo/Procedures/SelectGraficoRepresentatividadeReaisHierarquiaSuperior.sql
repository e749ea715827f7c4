CREATE PROCEDURE [dbo].[SelectGraficoRepresentatividadeReaisHierarquiaSuperior]
    @IdHierarquia INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @TipoPainelVenda INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Representativeness inside the team of the superior of the user @IdHierarquia (the user and those
    -- whose superior he is): per seller (@TipoPainelVenda 10500), store (10501) or product (10502) of
    -- the team's orders placed in the period (Labels, by name), the value in reais (the items' price
    -- times quantity) (Datas) and its share (Porcentagem, %) of the team's. The lists (ids joined by
    -- commas, NULL for all) narrow the orders by their seller's diretoria, regional, filial and cargo
    -- and by seller (IdUsuarioRel).
    DECLARE @IdTime INT
    SET @IdTime = (SELECT MAX(H.IdSuperior) FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = @IdHierarquia AND H.Ativo = 1)
    SELECT MIN(O.Item) AS Labels, CAST(SUM(O.Reais) AS DECIMAL(18, 2)) AS Datas,
           CAST(100.0 * SUM(O.Reais) / NULLIF(SUM(SUM(O.Reais)) OVER (), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT P.IdUsuario, I.Valor * I.Quantidade AS Reais, I.Quantidade,
                 CASE WHEN P.IdUsuario = @IdTime OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = P.IdUsuario AND H.IdSuperior = @IdTime AND H.Ativo = 1) THEN 1 ELSE 0 END AS NoTime,
                 CASE @TipoPainelVenda WHEN 10501 THEN C.Id WHEN 10502 THEN PR.Id ELSE U.Id END AS IdItem,
                 CASE @TipoPainelVenda WHEN 10501 THEN C.Nome WHEN 10502 THEN PR.Nome ELSE U.Nome END AS Item
          FROM [dbo].[Pedido] P
          INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
          INNER JOIN [dbo].[Produto] PR ON PR.Id = I.IdProduto
          INNER JOIN [dbo].[Cliente] C ON C.Id = P.IdCliente
          INNER JOIN [dbo].[Usuario] U ON U.Id = P.IdUsuario
          WHERE P.IdEmpresa = @IdEmpresa
            AND P.Ativo = 1
            AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = P.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdUsuarioRel IS NULL OR ',' + @IdUsuarioRel + ',' LIKE '%,' + CAST(P.IdUsuario AS VARCHAR(10)) + ',%')) O
    WHERE O.NoTime = 1
    GROUP BY O.IdItem
    ORDER BY MIN(O.Item), O.IdItem
END
