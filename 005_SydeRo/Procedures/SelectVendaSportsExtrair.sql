CREATE PROCEDURE [dbo].[SelectVendaSportsExtrair]
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = NULL,
    @IdCliente INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCategoriaProduto VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active sales made from @DataInicio to @DataTermino (whole days), of one school
    -- (0: all), whose student's name holds the search text, with a product of the listed categories
    -- (ids joined by commas; NULL or empty: any), one row per product sold, for the Excel export.
    SELECT V.Id AS Venda, CONVERT(VARCHAR(10), V.DataInclusao, 103) AS Data, A.Nome AS Aluno,
           A.Matricula, C.Nome AS Escola, CP.Codigo AS CondicaoPagamento, P.Nome AS Produto,
           CPS.Nome AS Categoria, VP.Quantidade, VP.ValorUnitario, VP.ValorTotal AS ValorProduto,
           V.ValorTotal, V.ValorDesconto, V.ValorFinal,
           CONVERT(VARCHAR(10), V.DataVencimento, 103) AS DataVencimento, S.Nome AS StatusPagamento
    FROM [dbo].[VendaSports] V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    INNER JOIN [dbo].[CondicaoPagamento] CP ON CP.Id = V.IdCondicaoPagamento
    INNER JOIN [dbo].[VendaProdutoSports] VP ON VP.IdVendaSports = V.Id
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
    INNER JOIN [dbo].[CategoriaProdutoSports] CPS ON CPS.Id = P.IdCategoriaProdutoSports
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    LEFT JOIN [dbo].[Valor] S ON S.Id = V.IdStatusPagamento
    WHERE V.IdEmpresa = @IdEmpresa AND V.Ativo = 1
      AND V.DataInclusao >= @DataInicio AND V.DataInclusao < DATEADD(DAY, 1, @DataTermino)
      AND (@IdCliente = 0 OR V.IdCliente = @IdCliente)
      AND ISNULL(A.Nome, '') LIKE '%' + ISNULL(@CampoBusca, '') + '%'
      AND (ISNULL(@IdCategoriaProduto, '') = '' OR CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaProduto + ',') > 0)
    ORDER BY V.DataInclusao DESC, V.Id DESC, P.Nome
END
