CREATE PROCEDURE [dbo].[SelectMetaIndicador]
    @IdUsuario INT,
    @IdCliente INT
AS
BEGIN
    -- The user's active goals of this month for coachings, surveys and Diz Aí (goal types 1900,
    -- 1901, 1902), each against the evaluations of its kind (901, 902, 903) the user made at the
    -- client this month, and the gap left; per goal type, by goal, the category being the goal's
    -- subcategory (the type's name when it has none).
    SELECT G.IdTipoMeta AS IdTipoIndicador, V.Nome AS TipoIndicador, ISNULL(SC.Nome, V.Nome) AS Categoria,
           CAST(G.ValorMeta AS VARCHAR(20)) AS Meta, CAST(G.Realizado AS VARCHAR(20)) AS Real,
           CAST(G.ValorMeta - G.Realizado AS VARCHAR(20)) AS Gap, G.Id AS Ordem
    FROM (SELECT M.Id, M.IdTipoMeta, M.IdSubCategoria, M.ValorMeta,
                 (SELECT COUNT(DISTINCT A.Id) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = M.IdUsuario AND A.Ativo = 1 AND AC.IdCliente = @IdCliente
                    AND A.IdTipoAvaliacao = M.IdTipoMeta - 999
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
