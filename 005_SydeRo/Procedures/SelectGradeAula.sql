CREATE PROCEDURE [dbo].[SelectGradeAula]
    @DiaSemana VARCHAR(100) = NULL,
    @IdUsuario INT
AS
BEGIN
    -- The timetable slots of the schools of the user's company whose weekday name holds the search
    -- text, active ones first, by weekday and start time.
    SELECT G.Id, G.Ativo, G.DataInclusao, G.DataAtualizacao, G.IdDiaSemana, D.Nome AS DiaSemana,
           G.IdCliente, C.Nome AS Cliente, G.IdTipoGrade, TG.Nome AS TipoGrade,
           G.IdTurma, G.IdQuadra, G.IdCategoriaTurma, G.IdUsuario AS IdProfessor, P.Nome AS Professor,
           G.HoraInicio, G.HoraTermino, C.IdEmpresa
    FROM [dbo].[GradeAula] G
    INNER JOIN [dbo].[Cliente] C ON C.Id = G.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = @IdUsuario AND U.IdEmpresa = C.IdEmpresa
    LEFT JOIN [dbo].[Valor] D ON D.Id = G.IdDiaSemana
    LEFT JOIN [dbo].[Valor] TG ON TG.Id = G.IdTipoGrade
    LEFT JOIN [dbo].[Usuario] P ON P.Id = G.IdUsuario
    WHERE ISNULL(D.Nome, '') LIKE '%' + ISNULL(@DiaSemana, '') + '%'
    ORDER BY G.Ativo DESC, G.IdDiaSemana, G.HoraInicio
END
