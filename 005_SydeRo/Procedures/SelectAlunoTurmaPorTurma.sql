CREATE PROCEDURE [dbo].[SelectAlunoTurmaPorTurma]
    @IdTurma INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The students actively enrolled in a class of the company, of one school (0: any), by name.
    SELECT AT.Id, AT.Ativo, AT.DataInclusao, AT.DataAtualizacao, A.Id AS IdAluno, A.Nome,
           A.Matricula, A.CPF
    FROM [dbo].[AlunoTurma] AT
    INNER JOIN [dbo].[Aluno] A ON A.Id = AT.IdAluno
    WHERE AT.IdTurma = @IdTurma AND AT.Ativo = 1 AND A.IdEmpresa = @IdEmpresa
      AND (@IdCliente = 0 OR EXISTS (SELECT 1 FROM [dbo].[AlunoCliente] X
                                     WHERE X.IdAluno = A.Id AND X.IdCliente = @IdCliente AND X.Ativo = 1))
    ORDER BY A.Nome
END
