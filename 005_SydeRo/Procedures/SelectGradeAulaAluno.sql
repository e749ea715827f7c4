CREATE PROCEDURE [dbo].[SelectGradeAulaAluno]
    @IdEmpresa INT,
    @IdCliente INT,
    @IdDiaSemana INT
AS
BEGIN
    -- The active timetable slots of one weekday at the company's school (0: all its schools), the
    -- students' view: each slot with its class's count of enrolled students.
    SELECT G.Id, G.IdDiaSemana, D.Nome AS DiaSemana, TG.Nome AS TipoGrade, T.Nome AS Turma,
           Q.Nome AS Quadra, CT.Nome AS CategoriaTurma, G.HoraInicio, G.HoraTermino,
           P.Nome AS Professor,
           (SELECT COUNT(*) FROM [dbo].[AlunoTurma] A WHERE A.IdTurma = G.IdTurma AND A.Ativo = 1) AS QtdeVagasPreenchidas
    FROM [dbo].[GradeAula] G
    INNER JOIN [dbo].[Cliente] C ON C.Id = G.IdCliente
    LEFT JOIN [dbo].[Valor] D ON D.Id = G.IdDiaSemana
    LEFT JOIN [dbo].[Valor] TG ON TG.Id = G.IdTipoGrade
    LEFT JOIN [dbo].[Turma] T ON T.Id = G.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = G.IdQuadra
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = G.IdCategoriaTurma
    LEFT JOIN [dbo].[Usuario] P ON P.Id = G.IdUsuario
    WHERE C.IdEmpresa = @IdEmpresa AND (@IdCliente = 0 OR G.IdCliente = @IdCliente)
      AND G.IdDiaSemana = @IdDiaSemana AND G.Ativo = 1
    ORDER BY G.HoraInicio, T.Nome
END
