CREATE PROCEDURE [dbo].[SelectTesteTacticUpPorIdTipoStatus]
    @IdAluno INT,
    @IdTipoStatus INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The student's active TacticUp tests in that status, newest first, with the student's data
    -- and photo address.
    SELECT T.Id, T.Ativo, T.Codigo, A.Matricula, A.DataNascimento, A.Email, A.Telefone, S.Nome AS Genero,
           T.IdAluno, A.Nome AS Aluno, @CaminhoImagem + A.Foto AS ImagemAluno, T.IdTipoStatusTesteTacticUp, T.URLTeste,
           T.DataInclusao AS DataCriacao, T.DataAtualizacao AS DataRealizacao
    FROM [dbo].[TesteTacticUp] T
    INNER JOIN [dbo].[Aluno] A ON A.Id = T.IdAluno
    LEFT JOIN [dbo].[Valor] S ON S.Id = A.IdSexo
    WHERE T.IdAluno = @IdAluno
      AND T.IdTipoStatusTesteTacticUp = @IdTipoStatus
      AND T.Ativo = 1
    ORDER BY T.DataInclusao DESC, T.Id DESC
END
