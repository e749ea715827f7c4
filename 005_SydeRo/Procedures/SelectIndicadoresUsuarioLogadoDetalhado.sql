CREATE PROCEDURE [dbo].[SelectIndicadoresUsuarioLogadoDetalhado]
    @IdUsuario INT
AS
BEGIN
    -- The user's goals of this month per goal type, by type: the goal and the evaluations of
    -- that type the user made this month.
    SELECT TM.Nome AS LabelIndicador,
           CAST(X.Realizado AS VARCHAR(20)) + ' / ' + CAST(X.Meta AS VARCHAR(20)) AS DescricaoIndicador,
           CAST(CASE WHEN X.Meta = 0 THEN 0 ELSE X.Realizado * 100 / X.Meta END AS VARCHAR(20)) + '%' AS ValorIndicador
    FROM (SELECT M.IdTipoMeta, SUM(M.ValorMeta) AS Meta,
                 (SELECT COUNT(A.Id) FROM [dbo].[Avaliacao] A
                  INNER JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAvaliacao
                  INNER JOIN [dbo].[Valor] T ON T.Id = M.IdTipoMeta AND T.Nome = TA.Nome
                  WHERE A.IdExecutor = @IdUsuario AND A.Ativo = 1
                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS Realizado
          FROM [dbo].[Meta] M
          WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND M.IdTipoMeta IS NOT NULL
            AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())
          GROUP BY M.IdTipoMeta) X
    INNER JOIN [dbo].[Valor] TM ON TM.Id = X.IdTipoMeta
    ORDER BY TM.Nome
END
