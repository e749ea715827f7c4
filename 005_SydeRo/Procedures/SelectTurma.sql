CREATE PROCEDURE [dbo].[SelectTurma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CampoBusca VARCHAR(200) = NULL,
    @IdCliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's classes whose name holds the search text, of the schools listed in @IdCliente
    -- (ids joined by commas; NULL: all schools): a class's school is its court's client, or its
    -- own when it has no court. Active ones first, by name, with the count of enrolled students.
    SELECT T.Id, T.Ativo, T.DataInclusao, T.DataAtualizacao, T.Nome,
           C.Nome AS Escola, CT.Nome AS Categoria, Q.Nome AS Quadra,
           ISNULL(CT.DuracaoAula, 0) AS DuracaoAula,
           (SELECT COUNT(*) FROM [dbo].[AlunoTurma] A WHERE A.IdTurma = T.Id AND A.Ativo = 1) AS QtdeVagasPreenchidas
    FROM [dbo].[Turma] T
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = T.IdQuadra
    LEFT JOIN [dbo].[Cliente] C ON C.Id = ISNULL(Q.IdCliente, T.IdCliente)
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = T.IdCategoriaTurma
    WHERE T.IdEmpresa = @IdEmpresa
      AND T.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
      AND (@IdCliente IS NULL OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY T.Ativo DESC, T.Nome
END
