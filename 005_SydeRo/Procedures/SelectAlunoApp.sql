CREATE PROCEDURE [dbo].[SelectAlunoApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The company's active students of the classes on the user's (teacher's) active agendas, one
    -- row per student and class, by name, with the photo's address and the age in whole years
    -- (from the dd/mm/yyyy birth date).
    SELECT DISTINCT A.Id, A.Nome, A.Ativo, @CaminhoImagem + A.Foto AS Foto, AT.IdTurma,
           CAST(DATEDIFF(YEAR, CONVERT(DATE, A.DataNascimento, 103), GETDATE())
                - CASE WHEN DATEADD(YEAR, DATEDIFF(YEAR, CONVERT(DATE, A.DataNascimento, 103), GETDATE()), CONVERT(DATE, A.DataNascimento, 103)) > GETDATE() THEN 1 ELSE 0 END AS VARCHAR(10)) AS Idade
    FROM [dbo].[AgendaSports] AG
    INNER JOIN [dbo].[AlunoTurma] AT ON AT.IdTurma = AG.IdTurma AND AT.Ativo = 1
    INNER JOIN [dbo].[Aluno] A ON A.Id = AT.IdAluno
    WHERE AG.IdUsuario = @IdUsuario
      AND AG.Ativo = 1
      AND A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
    ORDER BY A.Nome, A.Id, AT.IdTurma
END
