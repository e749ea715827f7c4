CREATE PROCEDURE [dbo].[SelectAgendaAlunoSports]
    @IdAgendaSports INT
AS
BEGIN
    -- The students of an agenda with their kind of lesson, active ones first, by name.
    SELECT X.Id, X.Ativo, X.DataInclusao, X.DataAtualizacao, X.IdAgendaSports, X.IdAluno, A.Nome AS Aluno,
           X.IdTipoAula, V.Nome AS TipoAula, A.IdEmpresa
    FROM [dbo].[AgendaAlunoSports] X
    INNER JOIN [dbo].[Aluno] A ON A.Id = X.IdAluno
    LEFT JOIN [dbo].[Valor] V ON V.Id = X.IdTipoAula
    WHERE X.IdAgendaSports = @IdAgendaSports
    ORDER BY X.Ativo DESC, A.Nome
END
