CREATE PROCEDURE [dbo].[SelectFluxoCaixaSport]
    @TpProcesso INT,
    @IdEmpresa INT,
    @IdCliente INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdTipoStatusPagamento INT = NULL
AS
BEGIN
    -- The company's active cash-flow entries of one school (0: all) falling due from @DataInicio
    -- to @DataTermino (whole days). @TpProcesso 1 (synthetic): count and total per payment status
    -- and flow type. @TpProcesso 2 (analytic): the entries of one payment status (NULL or 0: all),
    -- with the sale's student, by due date.
    IF @TpProcesso = 1
        SELECT COUNT(*) AS Qtde, SUM(F.Valor) AS Valor, F.IdTipoStatusPagamento, S.Nome AS TipoStatusPagamento,
               F.IdTipoFluxoCaixa, T.Nome AS TipoFluxoCaixa
        FROM [dbo].[FluxoCaixa] F
        LEFT JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
        LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
        WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1 AND (@IdCliente = 0 OR F.IdCliente = @IdCliente)
          AND F.DataVencimento >= @DataInicio AND F.DataVencimento < DATEADD(DAY, 1, @DataTermino)
        GROUP BY F.IdTipoStatusPagamento, S.Nome, F.IdTipoFluxoCaixa, T.Nome
        ORDER BY S.Nome, T.Nome
    ELSE
        SELECT F.Id, F.IdVendaSports, A.Nome AS Aluno, F.Valor, F.Observacao, F.DataInclusao,
               F.DataVencimento, F.DataPagamento, F.IdTipoStatusPagamento, F.IdTipoFluxoCaixa,
               S.Nome AS TipoStatusPagamento, T.Nome AS TipoFluxoCaixa
        FROM [dbo].[FluxoCaixa] F
        LEFT JOIN [dbo].[VendaSports] V ON V.Id = F.IdVendaSports
        LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
        LEFT JOIN [dbo].[Valor] T ON T.Id = F.IdTipoFluxoCaixa
        LEFT JOIN [dbo].[Valor] S ON S.Id = F.IdTipoStatusPagamento
        WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1 AND (@IdCliente = 0 OR F.IdCliente = @IdCliente)
          AND F.DataVencimento >= @DataInicio AND F.DataVencimento < DATEADD(DAY, 1, @DataTermino)
          AND (ISNULL(@IdTipoStatusPagamento, 0) = 0 OR F.IdTipoStatusPagamento = @IdTipoStatusPagamento)
        ORDER BY F.DataVencimento, F.Id
END
