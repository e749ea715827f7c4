CREATE PROCEDURE [dbo].[SelectAgendaAlunoSportsPorId]
    @Id INT
AS
BEGIN
    -- One student of an agenda with the kind of lesson.
    SELECT X.Id, X.Ativo, X.DataInclusao, X.DataAtualizacao, X.IdAgendaSports, X.IdAluno, A.Nome AS Aluno,
           X.IdTipoAula, V.Nome AS TipoAula, A.IdEmpresa
    FROM [dbo].[AgendaAlunoSports] X
    INNER JOIN [dbo].[Aluno] A ON A.Id = X.IdAluno
    LEFT JOIN [dbo].[Valor] V ON V.Id = X.IdTipoAula
    WHERE X.Id = @Id
END
