CREATE PROCEDURE [dbo].[SelectGraficoEfetividadePesquisa]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per survey form (by name), the store visits of the period in the company's survey
    -- evaluations (type Pesquisa, 902) where the form was answered; the filial list (ids joined by
    -- commas, NULL for all) narrows them by the evaluation's filial.
    SELECT F.Nome AS Pesquisa, 'Realizadas' AS Titulo, CAST(COUNT(DISTINCT AC.Id) AS DECIMAL(18, 0)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.IdTipoAvaliacao = 902
      AND Q.Ativo = 1 AND AC.Ativo = 1 AND A.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
    GROUP BY F.Id, F.Nome
    ORDER BY F.Nome
END
