CREATE PROCEDURE [dbo].[SelectCalculoMeta]
    @IdUsuario INT
AS
BEGIN
    -- The user's active goals of this month for coachings, surveys and Diz Aí (goal types 1900,
    -- 1901, 1902), each against the evaluations of its kind (901, 902, 903) the user made this
    -- month and the share of the goal reached (0–100, two decimals); per goal type, by goal.
    SELECT G.IdTipoMeta AS IdTipoIndicador, V.Nome AS TipoIndicador, ISNULL(SC.Nome, V.Nome) AS Categoria,
           CAST(G.ValorMeta AS VARCHAR(20)) AS Meta, CAST(G.Realizado AS VARCHAR(20)) AS Real,
           CAST(CAST(CASE WHEN G.ValorMeta > 0 THEN G.Realizado * 100.0 / G.ValorMeta ELSE 0 END AS DECIMAL(18, 2)) AS VARCHAR(20)) AS CalculoMeta,
           G.Id AS Ordem
    FROM (SELECT M.Id, M.IdTipoMeta, M.IdSubCategoria, M.ValorMeta,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  WHERE A.IdExecutor = M.IdUsuario AND A.Ativo = 1 AND A.IdTipoAvaliacao = M.IdTipoMeta - 999
                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado
          FROM [dbo].[Meta] M
          WHERE M.IdUsuario = @IdUsuario
            AND M.Ativo = 1
            AND M.IdTipoMeta IN (1900, 1901, 1902)
            AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) G
    INNER JOIN [dbo].[Valor] V ON V.Id = G.IdTipoMeta
    LEFT JOIN [dbo].[SubCategoria] SC ON SC.Id = G.IdSubCategoria
    ORDER BY G.IdTipoMeta, G.Id
END
