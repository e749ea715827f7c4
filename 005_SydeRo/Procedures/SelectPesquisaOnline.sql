CREATE PROCEDURE [dbo].[SelectPesquisaOnline]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdStatus VARCHAR(MAX) = NULL,
    @IdFormulario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdAvaliacaoBusca NVARCHAR(50) = NULL
AS
BEGIN
    -- The company's active evaluations (online surveys) made in the period (whole days, by their
    -- realization, else inclusion), newest first, with executor, client, form (of their answers),
    -- status (AvaliacaoStatus, named by the domain value of its code) and evaluator; the lists (ids
    -- joined by commas, NULL for all) narrow them by executor, client, status and form, and
    -- @IdAvaliacaoBusca (NULL or empty: all) by the evaluation's number; @IdUsuarioLogado is the
    -- user asking.
    SELECT A.Id, A.DataRealizacao, A.DataInclusao, A.IdExecutor, E.Nome AS Executor, AC.IdCliente, C.Nome AS Cliente,
           F.Id AS IdFormulario, F.Nome AS Formulario, S.IdTipoStatusAvaliacao, V.Nome AS TipoStatusAvaliacao, S.IdAvaliador,
           AV.Nome AS Avaliador, A.Nota
    FROM [dbo].[Avaliacao] A
    LEFT JOIN [dbo].[Usuario] E ON E.Id = A.IdExecutor
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = (SELECT TOP 1 X.Id FROM [dbo].[AvaliacaoCliente] X WHERE X.IdAvaliacao = A.Id AND X.Ativo = 1 ORDER BY X.Id)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Formulario] F ON F.Id = (SELECT TOP 1 Q.IdFormulario FROM [dbo].[AvaliacaoClienteQuestionario] R
                                              INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
                                              WHERE R.IdAvaliacao = A.Id AND R.Ativo = 1 ORDER BY R.Id)
    LEFT JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT TOP 1 X.Id FROM [dbo].[AvaliacaoStatus] X WHERE X.IdAvaliacao = A.Id AND X.Ativo = 1 ORDER BY X.Id DESC)
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdTipoStatusAvaliacao
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = S.IdAvaliador
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND ISNULL(A.DataRealizacao, A.DataInclusao) >= CAST(@DataInicio AS DATE)
      AND ISNULL(A.DataRealizacao, A.DataInclusao) < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@IdUsuario, '') = '' OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdExecutor AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdCliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[AvaliacaoCliente] X WHERE X.IdAvaliacao = A.Id AND X.Ativo = 1
                                           AND ',' + @IdCliente + ',' LIKE '%,' + CAST(X.IdCliente AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdStatus, '') = '' OR ',' + @IdStatus + ',' LIKE '%,' + CAST(S.IdTipoStatusAvaliacao AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdFormulario, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] R
                                              INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
                                              WHERE R.IdAvaliacao = A.Id AND R.Ativo = 1
                                                AND ',' + @IdFormulario + ',' LIKE '%,' + CAST(Q.IdFormulario AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdAvaliacaoBusca, '') = '' OR CAST(A.Id AS VARCHAR(10)) = @IdAvaliacaoBusca)
    ORDER BY ISNULL(A.DataRealizacao, A.DataInclusao) DESC, A.Id DESC
END
