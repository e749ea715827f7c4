CREATE PROCEDURE [dbo].[SelectGradeAulaPorId]
    @Id INT
AS
BEGIN
    -- One timetable slot as its form shows it.
    SELECT G.Id, G.Ativo, G.DataInclusao, G.DataAtualizacao, D.Nome AS DiaSemana,
           G.IdCliente, C.Nome AS Cliente, G.IdTipoGrade, TG.Nome AS TipoGrade,
           G.IdTurma, G.IdQuadra, G.IdCategoriaTurma, G.IdUsuario AS IdProfessor,
           G.HoraInicio, G.HoraTermino, C.IdEmpresa
    FROM [dbo].[GradeAula] G
    INNER JOIN [dbo].[Cliente] C ON C.Id = G.IdCliente
    LEFT JOIN [dbo].[Valor] D ON D.Id = G.IdDiaSemana
    LEFT JOIN [dbo].[Valor] TG ON TG.Id = G.IdTipoGrade
    WHERE G.Id = @Id
END
