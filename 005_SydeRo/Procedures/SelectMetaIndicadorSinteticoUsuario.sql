CREATE PROCEDURE [dbo].[SelectMetaIndicadorSinteticoUsuario]
    @IdUsuario INT,
    @IdSuperior INT = NULL
AS
BEGIN
    -- The user (or, when @IdSuperior is given, each current subordinate of @IdSuperior) with the
    -- current role's type and, per goal type of the active goals of this month for coachings,
    -- surveys and Diz Aí (1900, 1901, 1902), the evaluations of its kind (901, 902, 903) made this
    -- month against the goal ("made/goal"); and the PerformanceCiclo row: what is still missing
    -- to reach every goal (0: all reached).
    SELECT U.Id, U.Nome, U.Imagem
    INTO #Usuario
    FROM [dbo].[Usuario] U
    WHERE U.Ativo = 1
      AND ((@IdSuperior IS NULL AND U.Id = @IdUsuario)
           OR EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = U.Id AND H.IdSuperior = @IdSuperior AND H.Ativo = 1 AND H.DataFim IS NULL))

    SELECT M.IdUsuario, M.IdTipoMeta, SUM(M.ValorMeta) AS Meta,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
            WHERE A.IdExecutor = M.IdUsuario AND A.Ativo = 1 AND A.IdTipoAvaliacao = M.IdTipoMeta - 999
              AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado
    INTO #Meta
    FROM [dbo].[Meta] M
    WHERE M.IdUsuario IN (SELECT Id FROM #Usuario)
      AND M.Ativo = 1
      AND M.IdTipoMeta IN (1900, 1901, 1902)
      AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())
    GROUP BY M.IdUsuario, M.IdTipoMeta

    SELECT U.Id AS IdUsuario, U.Nome, U.Imagem,
           ISNULL((SELECT TOP 1 C.IdTipoCargo FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
                   WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC), 0) AS IdTipoCargo,
           I.Indicador, I.Valor, I.Ordem, CAST(1 AS BIT) AS Ativo
    FROM #Usuario U
    INNER JOIN (SELECT G.IdUsuario, V.Nome AS Indicador, CONCAT(G.Realizado, '/', G.Meta) AS Valor, G.IdTipoMeta AS Ordem
                FROM #Meta G
                INNER JOIN [dbo].[Valor] V ON V.Id = G.IdTipoMeta
                UNION ALL
                SELECT X.Id, 'PerformanceCiclo',
                       CAST(ISNULL((SELECT SUM(CASE WHEN G.Meta > G.Realizado THEN G.Meta - G.Realizado ELSE 0 END) FROM #Meta G WHERE G.IdUsuario = X.Id), 0) AS VARCHAR(20)), 0
                FROM #Usuario X) I ON I.IdUsuario = U.Id
    ORDER BY U.Nome, U.Id, I.Ordem
END
