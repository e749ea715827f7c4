CREATE PROCEDURE [dbo].[SelectGradeAulaCalendario]
    @IdCliente INT
AS
BEGIN
    -- The school's active agendas as calendar events: the type's name (and the class's), start
    -- and end as yyyy-MM-ddTHH:mm:ss, and the type's colour.
    SELECT CAST(A.Id AS VARCHAR(20)) AS Id, CAST(A.IdTipoAgendaSports AS VARCHAR(20)) AS IdTipoAgendaSports,
           CONCAT(T.Descricao, ' - ' + TU.Nome) AS title,
           CONVERT(VARCHAR(19), A.DataInicio, 126) AS start,
           CONVERT(VARCHAR(19), A.DataTermino, 126) AS [end],
           T.Cor AS borderColor, T.Cor AS backgroundColor, CAST(1 AS BIT) AS Agenda
    FROM [dbo].[AgendaSports] A
    INNER JOIN [dbo].[TipoAgendaSports] T ON T.Id = A.IdTipoAgendaSports
    LEFT JOIN [dbo].[Turma] TU ON TU.Id = A.IdTurma
    WHERE A.IdCliente = @IdCliente AND A.Ativo = 1
    ORDER BY A.DataInicio
END
