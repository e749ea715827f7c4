CREATE PROCEDURE [dbo].[SelectAgendaSportsPorId]
    @Id INT
AS
BEGIN
    -- One agenda as its form shows it: day (dd/MM/yyyy), start and end (HH:mm), type and the
    -- names of its school, class, court, teacher and category.
    SELECT A.Id, A.Ativo, A.DataInclusao, A.DataAtualizacao,
           A.IdCliente, C.Nome AS Cliente, A.IdTurma, TU.Nome AS Turma, A.IdQuadra, Q.Nome AS Quadra,
           A.IdUsuario AS IdProfessor, P.Nome AS Professor, A.IdCategoriaTurma, CT.Nome AS CategoriaTurma,
           CONVERT(VARCHAR(10), A.DataInicio, 103) AS DataInicio, CONVERT(VARCHAR(10), A.DataInicio, 103) AS Data,
           CONVERT(VARCHAR(5), A.DataInicio, 108) AS HoraInicio, CONVERT(VARCHAR(5), A.DataTermino, 108) AS HoraTermino,
           A.IdTipoAgendaSports AS IdTipoAgenda, T.IdEmpresa, T.Aula
    FROM [dbo].[AgendaSports] A
    INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = A.IdTipoAgendaSports
    LEFT JOIN [dbo].[Cliente] C ON C.Id = A.IdCliente
    LEFT JOIN [dbo].[Turma] TU ON TU.Id = A.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = A.IdQuadra
    LEFT JOIN [dbo].[Usuario] P ON P.Id = A.IdUsuario
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = A.IdCategoriaTurma
    WHERE A.Id = @Id
END
