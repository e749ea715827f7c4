CREATE PROCEDURE [dbo].[SelectGraficoRepresentatividadeGeral]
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
    -- Representativeness of the team of the user @IdHierarquia (the user and those whose superior he
    -- is) in the company: one row (Labels, the user's name) with the quantity of items of the team's
    -- orders placed in the period (Datas), that of all the company's orders (DataSecundaria) and the
    -- team's share (Porcentagem, %); @TipoPainelVenda does not split this total. The lists (ids joined
    -- by commas, NULL for all) narrow the orders by their seller's diretoria, regional, filial and
    -- cargo and by seller (IdUsuarioRel).
    DECLARE @IdTime INT
    SET @IdTime = @IdHierarquia
    SELECT UT.Nome AS Labels, CAST(ISNULL(SUM(CASE WHEN O.NoTime = 1 THEN O.Quantidade ELSE 0 END), 0) AS DECIMAL(18, 2)) AS Datas,
           CAST(ISNULL(SUM(O.Quantidade), 0) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(ISNULL(100.0 * SUM(CASE WHEN O.NoTime = 1 THEN O.Quantidade ELSE 0 END) / NULLIF(SUM(O.Quantidade), 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM [dbo].[Usuario] UT
    LEFT JOIN (SELECT P.IdUsuario, I.Valor * I.Quantidade AS Reais, I.Quantidade,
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
            AND (@IdUsuarioRel IS NULL OR ',' + @IdUsuarioRel + ',' LIKE '%,' + CAST(P.IdUsuario AS VARCHAR(10)) + ',%')) O ON 1 = 1
    WHERE UT.Id = @IdTime
    GROUP BY UT.Id, UT.Nome
END
