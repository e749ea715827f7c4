CREATE PROCEDURE [dbo].[SelectGraficoCoberturaVendedor]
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
    -- Coverage per seller of the team of the user @IdHierarquia (the user and those whose superior he
    -- is; Labels, by name): the stores of the seller's portfolio (Previsto, also as Datas), those with
    -- the company's orders placed in the period by the seller (Realizado, also as DataSecundaria) and
    -- their share (Porcentagem, %); @TipoPainelVenda does not change it. The lists (ids joined by
    -- commas, NULL for all) narrow the sellers by diretoria, regional, filial, cargo and id
    -- (IdUsuarioRel).
    SELECT U.Nome AS Labels, CAST(COUNT(*) AS VARCHAR(20)) AS Previsto, CAST(SUM(X.Positivado) AS VARCHAR(20)) AS Realizado,
           CAST(COUNT(*) AS DECIMAL(18, 2)) AS Datas, CAST(SUM(X.Positivado) AS DECIMAL(18, 2)) AS DataSecundaria,
           CAST(100.0 * SUM(X.Positivado) / COUNT(*) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT UC.IdUsuario,
                 CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Pedido] P
                                   WHERE P.IdUsuario = UC.IdUsuario AND P.IdCliente = UC.IdCliente AND P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
                                     AND CAST(P.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) THEN 1 ELSE 0 END AS Positivado
          FROM [dbo].[UsuarioCliente] UC
          WHERE UC.Ativo = 1
            AND (UC.IdUsuario = @IdHierarquia OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = UC.IdUsuario AND H.IdSuperior = @IdHierarquia AND H.Ativo = 1))
            AND (@IdDiretoria IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdDiretoria + ',' LIKE '%,' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = UC.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdUsuarioRel IS NULL OR ',' + @IdUsuarioRel + ',' LIKE '%,' + CAST(UC.IdUsuario AS VARCHAR(10)) + ',%')) X
    INNER JOIN [dbo].[Usuario] U ON U.Id = X.IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
