CREATE PROCEDURE [dbo].[SelectChamadaPorAluno]
    @IdEmpresa INT,
    @IdAluno INT
AS
BEGIN
    -- A student's roll calls in the company, newest first: when (Chamada, dd/MM/yyyy HH:mm),
    -- school, teacher, class, court and whether the student was there.
    SELECT CA.Id, CH.Id AS IdChamada,
           CONVERT(VARCHAR(10), CH.DataRealizacao, 103) + ' ' + CONVERT(VARCHAR(5), CH.DataRealizacao, 108) AS Chamada,
           E.Nome AS Escola, U.Nome AS Professor, T.Nome AS Turma, Q.Nome AS Quadra, A.Nome AS Aluno, CA.Presente
    FROM [dbo].[ChamadaAluno] CA
    INNER JOIN [dbo].[Chamada] CH ON CH.Id = CA.IdChamada
    INNER JOIN [dbo].[Aluno] A ON A.Id = CA.IdAluno
    INNER JOIN [dbo].[Usuario] U ON U.Id = CH.IdUsuario
    LEFT JOIN [dbo].[Turma] T ON T.Id = CH.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = ISNULL(CH.IdQuadra, T.IdQuadra)
    LEFT JOIN [dbo].[Cliente] E ON E.Id = ISNULL(Q.IdCliente, T.IdCliente)
    WHERE CA.IdAluno = @IdAluno AND A.IdEmpresa = @IdEmpresa AND CA.Ativo = 1 AND CH.Ativo = 1
    ORDER BY CH.DataRealizacao DESC, CH.Id DESC
END
