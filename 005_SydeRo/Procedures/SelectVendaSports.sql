CREATE PROCEDURE [dbo].[SelectVendaSports]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @Ativo INT,
    @IdAluno VARCHAR(MAX) = NULL,
    @IdVendaProdutoSports VARCHAR(MAX) = NULL,
    @IdCategoriaProduto VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's sales made from @DataInicio to @DataTermino (whole days) whose active flag is
    -- @Ativo, with student, school, payment condition, status and financial guardian. Each list
    -- filter holds ids joined by commas (NULL or empty: no filter): schools, students, and the
    -- products (@IdVendaProdutoSports) or product categories some line of the sale holds. Newest first.
    SELECT V.Id, V.Ativo, V.DataInclusao, V.DataAtualizacao, V.IdAluno, A.Matricula, A.Nome AS Aluno,
           V.IdCliente, C.Nome AS Cliente, V.IdEmpresa, V.IdCondicaoPagamento, CP.Codigo AS CondicaoPagamento,
           CP.IdFormaPagamento, CP.IdFaturamento, V.ValorTotal, V.ValorDesconto, V.ValorFinal, V.MotivoDesconto,
           V.Boleto, V.CodigoBarrasBoleto, V.DataVencimento, V.IdStatusPagamento, S.Nome AS StatusPagamento,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[VendaProdutoSports] X WHERE X.IdVendaSports = V.Id AND X.Plano = 1) THEN 1 ELSE 0 END AS BIT) AS Plano,
           V.MotivoCancelamento, V.DataCancelamento, V.QtdeParcelas,
           ISNULL(R.Nome, A.ResponsavelFinanceiro) AS ResponsavelFinanceiro
    FROM [dbo].[VendaSports] V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    INNER JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = V.IdCondicaoPagamento
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    LEFT JOIN [dbo].[Valor] S ON S.Id = V.IdStatusPagamento
    OUTER APPLY (SELECT TOP 1 RR.Nome FROM [dbo].[ResponsavelAluno] RA
                 INNER JOIN [dbo].[Responsavel] RR ON RR.Id = RA.IdResponsavel
                 WHERE RA.IdAluno = V.IdAluno AND RA.Ativo = 1 ORDER BY RA.Id DESC) R
    WHERE V.IdEmpresa = @IdEmpresa AND V.Ativo = @Ativo
      AND V.DataInclusao >= @DataInicio AND V.DataInclusao < DATEADD(DAY, 1, @DataTermino)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(V.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdAluno, '') = '' OR CHARINDEX(',' + CAST(V.IdAluno AS VARCHAR(20)) + ',', ',' + @IdAluno + ',') > 0)
      AND (ISNULL(@IdVendaProdutoSports, '') = '' OR EXISTS (
               SELECT 1 FROM [dbo].[VendaProdutoSports] VP
               WHERE VP.IdVendaSports = V.Id
                 AND CHARINDEX(',' + CAST(VP.IdProdutoSports AS VARCHAR(20)) + ',', ',' + @IdVendaProdutoSports + ',') > 0))
      AND (ISNULL(@IdCategoriaProduto, '') = '' OR EXISTS (
               SELECT 1 FROM [dbo].[VendaProdutoSports] VP
               INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
               WHERE VP.IdVendaSports = V.Id
                 AND CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaProduto + ',') > 0))
    ORDER BY V.DataInclusao DESC, V.Id DESC
END
