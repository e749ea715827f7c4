CREATE PROCEDURE [dbo].[SelectGradeAulaFixa]
    @IdCliente INT
AS
BEGIN
    -- The school's fixed weekly timetable: its active slots by weekday and start time.
    SELECT G.Id, G.IdDiaSemana, D.Nome AS DiaSemana, T.Nome AS Turma, G.HoraInicio, G.HoraTermino
    FROM [dbo].[GradeAula] G
    LEFT JOIN [dbo].[Valor] D ON D.Id = G.IdDiaSemana
    LEFT JOIN [dbo].[Turma] T ON T.Id = G.IdTurma
    WHERE G.IdCliente = @IdCliente AND G.Ativo = 1
    ORDER BY G.IdDiaSemana, G.HoraInicio
END
