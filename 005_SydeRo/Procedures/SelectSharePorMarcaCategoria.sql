CREATE PROCEDURE [dbo].[SelectSharePorMarcaCategoria]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Shelf share per category and brand (by their names) in the share forms (form type
    -- SharedeGondola, 405) of the company's evaluations done in the period: the brand's fronts
    -- over the shelf's total fronts of its items, in %. The suffixes are the node ids of the
    -- category ('<IdCategoria>') and of the brand under it ('<IdCategoria>-<IdMarca>').
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by their diretoria,
    -- regional, filial, diretor, gerentes, supervisor and promotor.
    SELECT CAST(CT.Id AS VARCHAR(10)) AS SufixoCategoria, CAST(CT.Id AS VARCHAR(10)) + '-' + CAST(M.Id AS VARCHAR(10)) AS SufixoMarca,
           CT.Nome AS Categoria, M.Nome AS Marca,
           CAST(100.0 * SUM(I.FrenteProduto) / NULLIF(SUM(I.TotalFrente), 0) AS DECIMAL(18, 2)) AS Valor
    FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Marca] M ON M.Id = I.IdMarca
    INNER JOIN [dbo].[Categoria] CT ON CT.Id = I.IdCategoria
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
      AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
      AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
      AND (@IdDiretor IS NULL OR ',' + @IdDiretor + ',' LIKE '%,' + CAST(A.IdDiretor AS VARCHAR(10)) + ',%')
      AND (@IdGerenteRegional IS NULL OR ',' + @IdGerenteRegional + ',' LIKE '%,' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',%')
      AND (@IdGerenteFilial IS NULL OR ',' + @IdGerenteFilial + ',' LIKE '%,' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',%')
      AND (@IdSupervisor IS NULL OR ',' + @IdSupervisor + ',' LIKE '%,' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',%')
      AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
      AND F.IdTipoFormulario = 405
      AND I.Ativo = 1
    GROUP BY CT.Id, CT.Nome, M.Id, M.Nome
    ORDER BY CT.Nome, M.Nome
END
