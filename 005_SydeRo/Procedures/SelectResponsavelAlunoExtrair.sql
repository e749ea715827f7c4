CREATE PROCEDURE [dbo].[SelectResponsavelAlunoExtrair]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @CampoBusca VARCHAR(200) = '',
    @IdSexo VARCHAR(MAX) = NULL,
    @IdPeDominante VARCHAR(MAX) = NULL,
    @IdColegio VARCHAR(MAX) = NULL,
    @IdTamanhoUniforme VARCHAR(MAX) = NULL,
    @IdClubePreferencia VARCHAR(MAX) = NULL,
    @IdTipoAluno VARCHAR(MAX) = NULL,
    @Ativo VARCHAR(MAX) = NULL
AS
BEGIN
    -- The active guardians of the students that the filters of SelectAluno keep, one row per
    -- student and guardian, for the Excel export.
    SELECT A.Id AS IdAluno, A.Nome AS Aluno, A.Matricula, C.Nome AS Escola,
           R.Id AS IdResponsavel, R.Nome AS Responsavel, P.Nome AS Parentesco,
           R.CPF, R.RG, R.Email, R.Telefone, R.Celular, R.DataNascimento
    FROM [dbo].[Aluno] A
    INNER JOIN [dbo].[ResponsavelAluno] RA ON RA.IdAluno = A.Id AND RA.Ativo = 1
    INNER JOIN [dbo].[Responsavel] R ON R.Id = RA.IdResponsavel
    LEFT JOIN [dbo].[Parentesco] P ON P.Id = R.IdParentesco
    OUTER APPLY (SELECT TOP 1 X.IdCliente
                 FROM [dbo].[AlunoCliente] X
                 WHERE X.IdAluno = A.Id AND X.Ativo = 1
                 ORDER BY X.Id DESC) AC
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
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
    ORDER BY A.Nome, R.Nome
END
