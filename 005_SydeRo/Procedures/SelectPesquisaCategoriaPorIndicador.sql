CREATE PROCEDURE [dbo].[SelectPesquisaCategoriaPorIndicador]
    @IdEmpresa INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdTipoIndicador INT
AS
BEGIN
    -- The quantities of the items answered for the indicator type in the company's surveys
    -- (evaluations of type Pesquisa, 902) done in the period, summed per category (by name); the
    -- filial list (ids joined by commas, NULL for all) narrows them by the evaluation's filial.
    SELECT CT.Nome, SUM(I.Quantidade) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[AvaliacaoClienteQuestionarioItem] I ON I.IdAvaliacaoClienteQuestionario = Q.Id AND I.Ativo = 1
    INNER JOIN [dbo].[Categoria] CT ON CT.Id = I.IdCategoria
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND A.IdTipoAvaliacao = 902
      AND Q.Ativo = 1
      AND Q.IdTipoIndicador = @IdTipoIndicador
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
    GROUP BY CT.Id, CT.Nome
    ORDER BY CT.Nome
END
