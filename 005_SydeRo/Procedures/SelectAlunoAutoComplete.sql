CREATE PROCEDURE [dbo].[SelectAlunoAutoComplete]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The company's active students for a name look-up, of one school (0: all schools), by name.
    SELECT A.Id, A.Nome, A.Matricula, A.CPF
    FROM [dbo].[Aluno] A
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND (@IdCliente = 0 OR EXISTS (SELECT 1 FROM [dbo].[AlunoCliente] X
                                     WHERE X.IdAluno = A.Id AND X.IdCliente = @IdCliente AND X.Ativo = 1))
    ORDER BY A.Nome
END
