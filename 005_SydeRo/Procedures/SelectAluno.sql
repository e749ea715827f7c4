CREATE PROCEDURE [dbo].[SelectAluno]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @CampoBusca VARCHAR(200) = '',
    @IdSexo VARCHAR(MAX) = NULL,
    @IdPeDominante VARCHAR(MAX) = NULL,
    @IdColegio VARCHAR(MAX) = NULL,
    @IdTamanhoUniforme VARCHAR(MAX) = NULL,
    @IdClubePreferencia VARCHAR(MAX) = NULL,
    @IdTipoAluno VARCHAR(MAX) = NULL,
    @Ativo VARCHAR(MAX) = NULL,
    @IdCategoriaProduto VARCHAR(MAX) = NULL,
    @SituacaoFinanceira VARCHAR(100) = NULL
AS
BEGIN
    -- The company's students whose name, CPF or enrolment number holds the search text. Each list
    -- filter holds ids joined by commas (NULL or empty: no filter); @IdCategoriaProduto keeps the
    -- students with a sale of a product of those categories; @SituacaoFinanceira the students whose
    -- latest sale has that payment status. Each student comes with its school, the status of its
    -- latest sale and the plan (or first product) sold in it.
    SELECT A.Id, A.Ativo, A.DataInclusao, A.DataAtualizacao, A.Nome, A.CPF, A.RG, A.Email,
           A.Telefone, A.Celular, A.DataNascimento, A.Matricula, A.ResponsavelLegal,
           A.ResponsavelFinanceiro, A.Foto, A.Login, A.NomeCamisa, A.IdEmpresa, A.IdSexo,
           A.IdReligiao, A.IdPeDominante, A.IdColegio, A.IdTamanhoUniforme, A.IdConvenio,
           A.IdClubePreferencia, A.IdTipoAluno, A.Idolo, A.AtividadesExtra, A.IdCategoriaAluno,
           ISNULL(A.Competicao, 0) AS Competicao,
           AC.IdCliente, AC.Cliente, AC.Cliente AS Escola,
           UV.Situacao AS SituacaoContratoFinanceiro, UP.Nome AS NomeProduto
    FROM [dbo].[Aluno] A
    OUTER APPLY (SELECT TOP 1 X.IdCliente, C.Nome AS Cliente
                 FROM [dbo].[AlunoCliente] X
                 INNER JOIN [dbo].[Cliente] C ON C.Id = X.IdCliente
                 WHERE X.IdAluno = A.Id AND X.Ativo = 1
                 ORDER BY X.Id DESC) AC
    OUTER APPLY (SELECT TOP 1 V.Id, S.Nome AS Situacao
                 FROM [dbo].[VendaSports] V
                 INNER JOIN [dbo].[Valor] S ON S.Id = V.IdStatusPagamento
                 WHERE V.IdAluno = A.Id AND V.Ativo = 1
                 ORDER BY V.Id DESC) UV
    OUTER APPLY (SELECT TOP 1 P.Nome
                 FROM [dbo].[VendaProdutoSports] VP
                 INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
                 WHERE VP.IdVendaSports = UV.Id
                 ORDER BY VP.Plano DESC, VP.Id) UP
    WHERE A.IdEmpresa = @IdEmpresa
      AND (A.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR A.CPF LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR A.Matricula LIKE '%' + ISNULL(@CampoBusca, '') + '%')
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(AC.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdSexo, '') = '' OR CHARINDEX(',' + CAST(A.IdSexo AS VARCHAR(20)) + ',', ',' + @IdSexo + ',') > 0)
      AND (ISNULL(@IdPeDominante, '') = '' OR CHARINDEX(',' + CAST(A.IdPeDominante AS VARCHAR(20)) + ',', ',' + @IdPeDominante + ',') > 0)
      AND (ISNULL(@IdColegio, '') = '' OR CHARINDEX(',' + CAST(A.IdColegio AS VARCHAR(20)) + ',', ',' + @IdColegio + ',') > 0)
      AND (ISNULL(@IdTamanhoUniforme, '') = '' OR CHARINDEX(',' + CAST(A.IdTamanhoUniforme AS VARCHAR(20)) + ',', ',' + @IdTamanhoUniforme + ',') > 0)
      AND (ISNULL(@IdClubePreferencia, '') = '' OR CHARINDEX(',' + CAST(A.IdClubePreferencia AS VARCHAR(20)) + ',', ',' + @IdClubePreferencia + ',') > 0)
      AND (ISNULL(@IdTipoAluno, '') = '' OR CHARINDEX(',' + CAST(A.IdTipoAluno AS VARCHAR(20)) + ',', ',' + @IdTipoAluno + ',') > 0)
      AND (ISNULL(@Ativo, '') = '' OR CHARINDEX(',' + CAST(A.Ativo AS VARCHAR(1)) + ',', ',' + @Ativo + ',') > 0)
      AND (ISNULL(@IdCategoriaProduto, '') = '' OR EXISTS (
               SELECT 1
               FROM [dbo].[VendaSports] V
               INNER JOIN [dbo].[VendaProdutoSports] VP ON VP.IdVendaSports = V.Id
               INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
               WHERE V.IdAluno = A.Id AND V.Ativo = 1
                 AND CHARINDEX(',' + CAST(P.IdCategoriaProdutoSports AS VARCHAR(20)) + ',', ',' + @IdCategoriaProduto + ',') > 0))
      AND (ISNULL(@SituacaoFinanceira, '') = '' OR UV.Situacao = @SituacaoFinanceira)
    ORDER BY A.Nome
END
