CREATE PROCEDURE [dbo].[SelectIndicadoresHome]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- Per evaluation functionality (Coaching, Pesquisa, DizAi): the company's active evaluations the
    -- user made or received, at the listed clients (an empty list: all), with one row for those made
    -- (Realizadas) and one for those received (Recebidas).
    SELECT A.IdTipoAvaliacao, A.IdExecutor, A.IdAvaliado INTO #Avaliacoes
    FROM [dbo].[Avaliacao] A
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND (A.IdExecutor = @IdUsuario OR A.IdAvaliado = @IdUsuario)
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] AC WHERE AC.IdAvaliacao = A.Id
               AND CHARINDEX(',' + CAST(AC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0))

    SELECT T.Nome AS TipoIndicador, (SELECT COUNT(*) FROM #Avaliacoes X WHERE X.IdTipoAvaliacao = T.Id) AS Total,
           D.Tipo, D.Quantidade
    FROM [dbo].[Valor] T
    CROSS APPLY (SELECT 'Realizadas' AS Tipo, (SELECT COUNT(*) FROM #Avaliacoes X WHERE X.IdTipoAvaliacao = T.Id AND X.IdExecutor = @IdUsuario) AS Quantidade, 1 AS Ordem
                 UNION ALL
                 SELECT 'Recebidas', (SELECT COUNT(*) FROM #Avaliacoes X WHERE X.IdTipoAvaliacao = T.Id AND X.IdAvaliado = @IdUsuario), 2) D
    WHERE T.Id IN (901, 902, 903)
    ORDER BY T.Id, D.Ordem
END
