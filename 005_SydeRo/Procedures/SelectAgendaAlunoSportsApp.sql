CREATE PROCEDURE [dbo].[SelectAgendaAlunoSportsApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The active students of the company on the user's (teacher's) active agendas, by the
    -- agenda's start and the student's name.
    SELECT X.Id, X.Ativo, X.IdAgendaSports, X.IdAluno
    FROM [dbo].[AgendaSports] AG
    INNER JOIN [dbo].[AgendaAlunoSports] X ON X.IdAgendaSports = AG.Id AND X.Ativo = 1
    INNER JOIN [dbo].[Aluno] A ON A.Id = X.IdAluno AND A.Ativo = 1
    WHERE AG.IdUsuario = @IdUsuario
      AND AG.Ativo = 1
      AND A.IdEmpresa = @IdEmpresa
    ORDER BY AG.DataInicio, AG.Id, A.Nome
END
