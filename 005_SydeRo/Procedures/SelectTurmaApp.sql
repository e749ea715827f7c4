CREATE PROCEDURE [dbo].[SelectTurmaApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's (teacher's) active agendas of the company's classes from today on, by start: the
    -- class, its court and category, the start and end times (hh:mm), the weekday and the day
    -- (dd/mm/yyyy).
    SELECT T.Id, T.Nome, T.Ativo, AG.Id AS IdAgendaSports, ISNULL(AG.IdQuadra, 0) AS IdQuadra, U.Nome AS Professor, Q.Nome AS Quadra,
           ISNULL(T.IdCategoriaTurma, 0) AS IdCategoriaTurma, CT.Nome AS CategoriaTurma, ISNULL(AG.IdCliente, ISNULL(T.IdCliente, 0)) AS IdCliente,
           CONVERT(VARCHAR(5), AG.DataInicio, 108) AS HoraInicio, CONVERT(VARCHAR(5), AG.DataTermino, 108) AS HoraTermino,
           DS.Nome AS DiaSemana, CONVERT(VARCHAR(10), AG.DataInicio, 103) AS DataAula
    FROM [dbo].[AgendaSports] AG
    INNER JOIN [dbo].[Turma] T ON T.Id = AG.IdTurma
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = AG.IdQuadra
    LEFT JOIN [dbo].[CategoriaTurma] CT ON CT.Id = T.IdCategoriaTurma
    LEFT JOIN [dbo].[Valor] DS ON DS.IdDominio = 5900 AND DS.Id - 5899 = DATEPART(WEEKDAY, AG.DataInicio)
    WHERE AG.IdUsuario = @IdUsuario
      AND AG.Ativo = 1
      AND T.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
      AND AG.DataInicio >= CAST(GETDATE() AS DATE)
    ORDER BY AG.DataInicio, AG.Id
END
