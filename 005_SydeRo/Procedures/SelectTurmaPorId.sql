CREATE PROCEDURE [dbo].[SelectTurmaPorId]
    @IdEmpresa INT,
    @Id INT
AS
BEGIN
    -- One class of the company, with its school, category, court and count of enrolled students.
    SELECT T.Id, T.Ativo, T.DataInclusao, T.DataAtualizacao, T.Nome,
           C.Nome AS Escola, CT.Nome AS Categoria, Q.Nome AS Quadra,
           ISNULL(CT.DuracaoAula, 0) AS DuracaoAula,
           (SELECT COUNT(*) FROM [dbo].[AlunoTurma] A WHERE A.IdTurma = T.Id AND A.Ativo = 1) AS QtdeVagasPreenchidas
    FROM [dbo].[Turma] T
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = T.IdQuadra
    LEFT JOIN [dbo].[Cliente] C ON C.Id = ISNULL(Q.IdCliente, T.IdCliente)
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = T.IdCategoriaTurma
    WHERE T.Id = @Id AND T.IdEmpresa = @IdEmpresa
END
