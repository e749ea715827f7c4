CREATE PROCEDURE [dbo].[SelectPDVIdealRedeCoordenador]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdSuperior INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per executor whose superior is @IdSuperior (IdUsuario, Nome, by name): the evaluations (Qtde),
    -- the answers to the ideal point-of-sale forms (form type PDVIdeal, 409) of the company's
    -- evaluations done in the period (Previsto), the correct ones (Realizado) and their share (%). The
    -- lists (ids joined by commas, NULL for all) narrow the evaluations by the executor's cargo,
    -- regional and filial.
    SELECT U.Id AS IdUsuario, U.Nome, CAST(COUNT(DISTINCT A.Id) AS VARCHAR(20)) AS Qtde, CAST(COUNT(*) AS VARCHAR(20)) AS Previsto,
           CAST(SUM(CASE WHEN Q.Correta = 1 THEN 1 ELSE 0 END) AS VARCHAR(20)) AS Realizado,
           CAST(100 * SUM(CASE WHEN Q.Correta = 1 THEN 1 ELSE 0 END) / COUNT(*) AS INT) AS Porcentagem
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND Q.Ativo = 1
      AND F.IdTipoFormulario = 409
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdCargo IS NULL OR ',' + @IdCargo + ',' LIKE '%,' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND EXISTS (SELECT 1 FROM [dbo].[UsuarioHierarquia] H WHERE H.IdUsuario = A.IdExecutor AND H.IdSuperior = @IdSuperior AND H.Ativo = 1)
    GROUP BY U.Id, U.Nome
    ORDER BY U.Nome, U.Id
END
