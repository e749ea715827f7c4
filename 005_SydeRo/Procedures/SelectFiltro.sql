CREATE PROCEDURE [dbo].[SelectFiltro]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The report filters of the company: the period asked (a date filter, type 3) and one row per
    -- active option of each multiple-choice filter (type 1), each option carrying its own id and
    -- the id of the level above it in the column the filter is named after.
    SELECT F.NomeFiltro, F.CampoFiltro, F.Id, F.Descricao, F.IdTipoFiltro, F.IdDiretoria, F.IdRegional, F.IdFilial,
           F.IdCategoria, F.IdSubCategoria, F.IdProduto, F.IdMarca, F.IdRede, F.IdBandeira, F.IdCliente, F.DataInicio, F.DataFim
    FROM (
        SELECT 0 AS Ordem, 'Período' AS NomeFiltro, 'Data' AS CampoFiltro, 0 AS Id, 'Período' AS Descricao, 3 AS IdTipoFiltro,
               CAST(NULL AS INT) AS IdDiretoria, CAST(NULL AS INT) AS IdRegional, CAST(NULL AS INT) AS IdFilial, CAST(NULL AS INT) AS IdCategoria,
               CAST(NULL AS INT) AS IdSubCategoria, CAST(NULL AS INT) AS IdProduto, CAST(NULL AS INT) AS IdMarca, CAST(NULL AS INT) AS IdRede,
               CAST(NULL AS INT) AS IdBandeira, CAST(NULL AS INT) AS IdCliente, @DataInicio AS DataInicio, @DataTermino AS DataFim
        UNION ALL
        SELECT 1, 'Diretoria', 'IdDiretoria', D.Id, D.Nome, 1, D.Id, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Diretoria] D WHERE D.IdEmpresa = @IdEmpresa AND D.Ativo = 1
        UNION ALL
        SELECT 2, 'Regional', 'IdRegional', R.Id, R.Nome, 1,
               (SELECT MIN(DR.IdDiretoria) FROM [dbo].[DiretoriaRegional] DR WHERE DR.IdRegional = R.Id AND DR.Ativo = 1),
               R.Id, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Regional] R WHERE R.IdEmpresa = @IdEmpresa AND R.Ativo = 1
        UNION ALL
        SELECT 3, 'Filial', 'IdFilial', F.Id, F.Nome, 1, NULL,
               (SELECT MIN(RF.IdRegional) FROM [dbo].[RegionalFilial] RF WHERE RF.IdFilial = F.Id AND RF.Ativo = 1),
               F.Id, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Filial] F WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1
        UNION ALL
        SELECT 4, 'Categoria', 'IdCategoria', C.Id, C.Nome, 1, NULL, NULL, NULL, C.Id, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Categoria] C WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
        UNION ALL
        SELECT 5, 'SubCategoria', 'IdSubCategoria', S.Id, S.Nome, 1, NULL, NULL, NULL, S.IdCategoria, S.Id, NULL, NULL, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[SubCategoria] S INNER JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
        WHERE C.IdEmpresa = @IdEmpresa AND S.Ativo = 1 AND C.Ativo = 1
        UNION ALL
        SELECT 6, 'Marca', 'IdMarca', M.Id, M.Nome, 1, NULL, NULL, NULL, NULL, NULL, NULL, M.Id, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Marca] M WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1
        UNION ALL
        SELECT 7, 'Produto', 'IdProduto', P.Id, P.Nome, 1, NULL, NULL, NULL, NULL, P.IdSubCategoria, P.Id, P.IdMarca, NULL, NULL, NULL, NULL, NULL
        FROM [dbo].[Produto] P WHERE P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
        UNION ALL
        SELECT 8, 'Rede', 'IdRede', R.Id, R.Nome, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, R.Id, NULL, NULL, NULL, NULL
        FROM [dbo].[Rede] R WHERE R.IdEmpresa = @IdEmpresa AND R.Ativo = 1
        UNION ALL
        SELECT 9, 'Bandeira', 'IdBandeira', B.Id, B.Nome, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, B.IdRede, B.Id, NULL, NULL, NULL
        FROM [dbo].[Bandeira] B WHERE B.IdEmpresa = @IdEmpresa AND B.Ativo = 1
        UNION ALL
        SELECT 10, 'Cliente', 'IdCliente', C.Id, C.Nome, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, C.IdBandeira, C.Id, NULL, NULL
        FROM [dbo].[Cliente] C WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1
    ) F
    ORDER BY F.Ordem, F.Descricao
END
