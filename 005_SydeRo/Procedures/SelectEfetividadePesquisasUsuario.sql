CREATE PROCEDURE [dbo].[SelectEfetividadePesquisasUsuario]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per user of the company (by name), the store visits done in the period (Visitas) and those
    -- of survey evaluations (type Pesquisa, 902; Pesquisas); the filial list (ids joined by commas,
    -- NULL for all) narrows them by the evaluation's filial.
    SELECT U.Nome AS Usuario, T.Titulo,
           CAST(SUM(CASE WHEN T.Titulo = 'Visitas' OR A.IdTipoAvaliacao = 902 THEN 1 ELSE 0 END) AS DECIMAL(18, 0)) AS Valor
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    CROSS JOIN (SELECT 'Visitas' AS Titulo UNION ALL SELECT 'Pesquisas') T
    WHERE A.IdEmpresa = @IdEmpresa
      AND AC.Ativo = 1 AND A.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
    GROUP BY U.Id, U.Nome, T.Titulo
    ORDER BY U.Nome, U.Id, T.Titulo DESC
END
