CREATE PROCEDURE [dbo].[SelectRelatorioChamada]
    @IdEmpresa INT,
    @IdEscola VARCHAR(MAX) = NULL,
    @IdFuncionario VARCHAR(MAX) = NULL,
    @IdTurma VARCHAR(MAX) = NULL,
    @IdQuadra VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The roll calls taken by the company's staff from @DataInicio to @DataTermino (whole days), of
    -- the schools, staff, classes and courts listed (ids joined by commas; NULL or empty: all), with
    -- school (the court's, else the class's), teacher, class, court and counts of present and
    -- absent students, newest first.
    SELECT CH.Id AS IdChamada, CONVERT(VARCHAR(10), CH.DataRealizacao, 103) + ' ' + CONVERT(VARCHAR(5), CH.DataRealizacao, 108) AS Data,
           E.Id AS IdEscola, E.Nome AS Escola, U.Id AS IdFuncionario, U.Nome AS Professor,
           T.Nome AS Turma, Q.Nome AS Quadra,
           (SELECT COUNT(*) FROM [dbo].[ChamadaAluno] X WHERE X.IdChamada = CH.Id AND X.Ativo = 1 AND X.Presente = 1) AS Presentes,
           (SELECT COUNT(*) FROM [dbo].[ChamadaAluno] X WHERE X.IdChamada = CH.Id AND X.Ativo = 1 AND X.Ausente = 1) AS Ausentes
    FROM [dbo].[Chamada] CH
    INNER JOIN [dbo].[Usuario] U ON U.Id = CH.IdUsuario
    LEFT JOIN [dbo].[Turma] T ON T.Id = CH.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = ISNULL(CH.IdQuadra, T.IdQuadra)
    LEFT JOIN [dbo].[Cliente] E ON E.Id = ISNULL(Q.IdCliente, T.IdCliente)
    WHERE U.IdEmpresa = @IdEmpresa AND CH.Ativo = 1
      AND CH.DataRealizacao >= @DataInicio AND CH.DataRealizacao < DATEADD(DAY, 1, @DataTermino)
      AND (ISNULL(@IdEscola, '') = '' OR CHARINDEX(',' + CAST(E.Id AS VARCHAR(20)) + ',', ',' + @IdEscola + ',') > 0)
      AND (ISNULL(@IdFuncionario, '') = '' OR CHARINDEX(',' + CAST(CH.IdUsuario AS VARCHAR(20)) + ',', ',' + @IdFuncionario + ',') > 0)
      AND (ISNULL(@IdTurma, '') = '' OR CHARINDEX(',' + CAST(CH.IdTurma AS VARCHAR(20)) + ',', ',' + @IdTurma + ',') > 0)
      AND (ISNULL(@IdQuadra, '') = '' OR CHARINDEX(',' + CAST(Q.Id AS VARCHAR(20)) + ',', ',' + @IdQuadra + ',') > 0)
    ORDER BY CH.DataRealizacao DESC, CH.Id DESC
END
