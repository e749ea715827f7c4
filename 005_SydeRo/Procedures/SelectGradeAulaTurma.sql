CREATE PROCEDURE [dbo].[SelectGradeAulaTurma]
    @IdGradeAula INT
AS
BEGIN
    -- The classes linked to a timetable slot, with the slot's weekday and times.
    SELECT GT.Id, GT.Ativo, GT.DataInclusao, GT.DataAtualizacao, GT.IdGradeAula, GT.IdTurma,
           T.Nome AS Turma, D.Nome AS DiaSemana, G.HoraInicio + ' - ' + G.HoraTermino AS Horario
    FROM [dbo].[GradeAulaTurma] GT
    INNER JOIN [dbo].[GradeAula] G ON G.Id = GT.IdGradeAula
    INNER JOIN [dbo].[Turma] T ON T.Id = GT.IdTurma
    LEFT JOIN [dbo].[Valor] D ON D.Id = G.IdDiaSemana
    WHERE GT.IdGradeAula = @IdGradeAula
    ORDER BY GT.Ativo DESC, T.Nome
END
