CREATE PROCEDURE [dbo].[SelectValidaAgendaSports]
    @Id INT
AS
BEGIN
    -- Whether an agenda is a class of the timetable (its type is marked Aula), which is changed
    -- through its timetable slot and not on its own.
    SELECT A.Id, A.Ativo, A.IdCliente, A.IdTurma, A.IdQuadra, A.IdCategoriaTurma,
           A.IdTipoAgendaSports AS IdTipoAgenda, T.Aula, T.Aula AS PrevisaoAula, T.IdEmpresa
    FROM [dbo].[AgendaSports] A
    INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = A.IdTipoAgendaSports
    WHERE A.Id = @Id
END
