CREATE PROCEDURE [dbo].[SelectMetaRealPdvIdeal]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per user (Labels, by name): the goals of PDV Ideal (goal type MetaPDVIdeal, 1904) of the
    -- company's users for the period (Previsto) against the evaluations with ideal point-of-sale forms
    -- (form type PDVIdeal, 409) they did in it (Realizado, also as Datas) and their share
    -- (Porcentagem, %). The lists (ids joined by commas, NULL for all) narrow the goals' users by
    -- cargo, regional, filial and id (IdPromotor).
    SELECT X.Nome AS Labels, CAST(X.Meta AS VARCHAR(20)) AS Previsto, CAST(X.Realizado AS VARCHAR(20)) AS Realizado,
           CAST(X.Realizado AS DECIMAL(18, 2)) AS Datas, CAST(ISNULL(100.0 * X.Realizado / NULLIF(X.Meta, 0), 0) AS DECIMAL(18, 2)) AS Porcentagem
    FROM (SELECT U.Id, U.Nome, SUM(M.ValorMeta) AS Meta,
                 (SELECT COUNT(DISTINCT A.Id)
                  FROM [dbo].[Avaliacao] A
                  INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
                  INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                  INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
                  WHERE A.IdExecutor = U.Id
                    AND A.IdEmpresa = @IdEmpresa
                    AND A.Ativo = 1
                    AND F.IdTipoFormulario = 409
                    AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Realizado
          FROM [dbo].[Meta] M
          INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
          WHERE M.IdEmpresa = @IdEmpresa
            AND M.Ativo = 1
            AND M.IdTipoMeta = 1904
            AND CAST(M.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
            AND (@IdCargo IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdCargo + ',' LIKE '%,' + CAST(X.IdCargo AS VARCHAR(10)) + ',%'))
            AND (@IdRegional IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdRegional + ',' LIKE '%,' + CAST(X.IdRegional AS VARCHAR(10)) + ',%'))
            AND (@IdFilial IS NULL OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = M.IdUsuario AND X.Ativo = 1
                               AND ',' + @IdFilial + ',' LIKE '%,' + CAST(X.IdFilial AS VARCHAR(10)) + ',%'))
            AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(M.IdUsuario AS VARCHAR(10)) + ',%')
          GROUP BY U.Id, U.Nome) X
    ORDER BY X.Nome, X.Id
END
