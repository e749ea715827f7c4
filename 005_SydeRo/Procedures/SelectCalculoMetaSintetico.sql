CREATE PROCEDURE [dbo].[SelectCalculoMetaSintetico]
    @IdUsuario INT
AS
BEGIN
    -- Per goal type (1900, 1901, 1902) of the user's active goals of this month: the evaluations
    -- of its kind (901, 902, 903) the user made this month (Total), the share of the goals reached
    -- (Real) and the type's share of all the user's goals of the month (Peso), 0–100 with two decimals.
    SELECT CAST(G.IdTipoMeta AS VARCHAR(10)) AS IdTipoIndicador, V.Nome AS TipoIndicador, G.Realizado AS Total,
           CAST(CAST(CASE WHEN G.Meta > 0 THEN G.Realizado * 100.0 / G.Meta ELSE 0 END AS DECIMAL(18, 2)) AS VARCHAR(20)) AS Real,
           CAST(CAST(CASE WHEN SUM(G.Meta) OVER () > 0 THEN G.Meta * 100.0 / SUM(G.Meta) OVER () ELSE 0 END AS DECIMAL(18, 2)) AS VARCHAR(20)) AS Peso
    FROM (SELECT M.IdTipoMeta, SUM(M.ValorMeta) AS Meta,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1 AND A.IdTipoAvaliacao = M.IdTipoMeta - 999
                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado
          FROM [dbo].[Meta] M
          WHERE M.IdUsuario = @IdUsuario
            AND M.Ativo = 1
            AND M.IdTipoMeta IN (1900, 1901, 1902)
            AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())
          GROUP BY M.IdTipoMeta) G
    INNER JOIN [dbo].[Valor] V ON V.Id = G.IdTipoMeta
    ORDER BY G.IdTipoMeta
END
