CREATE PROCEDURE [dbo].[SelectPainelFormulario]
    @IdEmpresa INT,
    @IdTipoFuncionalidade INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per form answered in the company's evaluations of the type @IdTipoFuncionalidade (901
    -- coaching, 902 survey, 903 Diz Aí) made in the period (whole days), by name: the evaluations
    -- that answered it (Quantidade), the last of them (IdAvaliacao), the form's type and, on every
    -- row, the number of those evaluations in all (TotalAvaliacao); the evaluation's hierarchy lists
    -- (ids joined by commas, NULL or empty: all) narrow them.
    SELECT A.Id, F.Id AS IdFormulario, F.Nome, F.IdTipoFormulario
    INTO #Respondidas
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = @IdTipoFuncionalidade
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)

    SELECT MAX(R.Id) AS IdAvaliacao, R.Nome AS Formulario, R.IdTipoFormulario, COUNT(DISTINCT R.Id) AS Quantidade,
           (SELECT COUNT(DISTINCT T.Id) FROM #Respondidas T) AS TotalAvaliacao
    FROM #Respondidas R
    GROUP BY R.IdFormulario, R.Nome, R.IdTipoFormulario
    ORDER BY R.Nome, R.IdFormulario
END
