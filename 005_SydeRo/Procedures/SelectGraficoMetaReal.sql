CREATE PROCEDURE [dbo].[SelectGraficoMetaReal]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per goal type (Coaching 1900, Pesquisa 1901; by type name), the goals of the company's users
    -- for the period (Meta) against the evaluations they did in it (Realizado: coachings, type 901,
    -- or surveys, type 902); the filial and user lists (ids joined by commas, NULL for all) narrow
    -- them by the goal's user.
    SELECT V.Nome AS Tipo, T.Titulo,
           CAST(CASE WHEN T.Titulo = 'Meta' THEN SUM(M.ValorMeta)
                     ELSE (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                           WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
                             AND A.IdTipoAvaliacao = CASE WHEN V.Id = 1900 THEN 901 ELSE 902 END
                             AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                             AND A.IdExecutor IN (SELECT M2.IdUsuario FROM [dbo].[Meta] M2
                                                  WHERE M2.IdEmpresa = @IdEmpresa AND M2.Ativo = 1 AND M2.IdTipoMeta = V.Id
                                                    AND CAST(M2.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                                                    AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(M2.IdUsuario AS VARCHAR(10)) + ',%')
                                                    AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = M2.IdUsuario AND UF.Ativo = 1
                                                                                      AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))))
                END AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[Meta] M
    INNER JOIN [dbo].[Valor] V ON V.Id = M.IdTipoMeta
    CROSS JOIN (SELECT 'Meta' AS Titulo UNION ALL SELECT 'Realizado') T
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
      AND M.IdTipoMeta IN (1900, 1901)
      AND CAST(M.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdUsuario IS NULL OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(M.IdUsuario AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] UF WHERE UF.IdUsuario = M.IdUsuario AND UF.Ativo = 1
                                        AND ',' + @IdFilial + ',' LIKE '%,' + CAST(UF.IdFilial AS VARCHAR(10)) + ',%'))
    GROUP BY V.Id, V.Nome, T.Titulo
    ORDER BY V.Id, T.Titulo
END
