CREATE PROCEDURE [dbo].[SelectDesativaAgenda]
    @Id INT,
    @IdEmpresa INT
AS
BEGIN
    -- When a timetable slot is turned off, its agendas from today on are turned off too: the
    -- active agendas of a class type (Aula) of the company at the slot's school, class, court,
    -- category and teacher, on its weekday and at its start time.
    UPDATE [dbo].[AgendaSports]
    SET Ativo = 0, DataAtualizacao = GETDATE()
    WHERE Id IN (SELECT A.Id
                 FROM [dbo].[AgendaSports] A
                 INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = A.IdTipoAgendaSports
                 INNER JOIN [dbo].[GradeAula] G ON G.Id = @Id
                 WHERE G.Ativo = 0 AND T.IdEmpresa = @IdEmpresa AND T.Aula = 1 AND A.Ativo = 1
                   AND A.DataInicio >= CAST(CONVERT(VARCHAR(8), GETDATE(), 112) AS DATETIME)
                   AND A.IdCliente = G.IdCliente
                   AND ISNULL(A.IdTurma, 0) = ISNULL(G.IdTurma, 0)
                   AND ISNULL(A.IdQuadra, 0) = ISNULL(G.IdQuadra, 0)
                   AND ISNULL(A.IdCategoriaTurma, 0) = ISNULL(G.IdCategoriaTurma, 0)
                   AND ISNULL(A.IdUsuario, 0) = ISNULL(G.IdUsuario, 0)
                   AND DATEPART(WEEKDAY, A.DataInicio) = G.IdDiaSemana - 5899
                   AND CONVERT(VARCHAR(5), A.DataInicio, 108) = G.HoraInicio)
END
