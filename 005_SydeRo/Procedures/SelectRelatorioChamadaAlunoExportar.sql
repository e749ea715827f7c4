CREATE PROCEDURE [dbo].[SelectRelatorioChamadaAlunoExportar]
    @IdEmpresa INT,
    @IdEscola VARCHAR(MAX) = NULL,
    @IdFuncionario VARCHAR(MAX) = NULL,
    @IdTurma VARCHAR(MAX) = NULL,
    @IdQuadra VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The students of the roll calls that SelectRelatorioChamada's filters keep, one row per call
    -- and student, for the Excel export, by date and name.
    SELECT CH.Id AS IdChamada, CONVERT(VARCHAR(10), CH.DataRealizacao, 103) + ' ' + CONVERT(VARCHAR(5), CH.DataRealizacao, 108) AS Data,
           E.Nome AS Escola, U.Nome AS Professor, T.Nome AS Turma, Q.Nome AS Quadra,
           A.Nome AS Aluno, A.Matricula, CA.Presente, CA.Ausente
    FROM [dbo].[Chamada] CH
    INNER JOIN [dbo].[Usuario] U ON U.Id = CH.IdUsuario
    LEFT JOIN [dbo].[Turma] T ON T.Id = CH.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = ISNULL(CH.IdQuadra, T.IdQuadra)
    LEFT JOIN [dbo].[Cliente] E ON E.Id = ISNULL(Q.IdCliente, T.IdCliente)
    INNER JOIN [dbo].[ChamadaAluno] CA ON CA.IdChamada = CH.Id AND CA.Ativo = 1
    INNER JOIN [dbo].[Aluno] A ON A.Id = CA.IdAluno
    WHERE U.IdEmpresa = @IdEmpresa AND CH.Ativo = 1
      AND CH.DataRealizacao >= @DataInicio AND CH.DataRealizacao < DATEADD(DAY, 1, @DataTermino)
      AND (ISNULL(@IdEscola, '') = '' OR CHARINDEX(',' + CAST(E.Id AS VARCHAR(20)) + ',', ',' + @IdEscola + ',') > 0)
      AND (ISNULL(@IdFuncionario, '') = '' OR CHARINDEX(',' + CAST(CH.IdUsuario AS VARCHAR(20)) + ',', ',' + @IdFuncionario + ',') > 0)
      AND (ISNULL(@IdTurma, '') = '' OR CHARINDEX(',' + CAST(CH.IdTurma AS VARCHAR(20)) + ',', ',' + @IdTurma + ',') > 0)
      AND (ISNULL(@IdQuadra, '') = '' OR CHARINDEX(',' + CAST(Q.Id AS VARCHAR(20)) + ',', ',' + @IdQuadra + ',') > 0)
    ORDER BY CH.DataRealizacao DESC, CH.Id DESC, A.Nome
END
