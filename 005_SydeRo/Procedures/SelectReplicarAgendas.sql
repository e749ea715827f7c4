CREATE PROCEDURE [dbo].[SelectReplicarAgendas]
    @Id INT,
    @IdEmpresa INT
AS
BEGIN
    -- The agendas of a new timetable slot: one agenda of the company's class type (an active
    -- agenda type marked Aula, of the slot's school before one of the whole company) on each of the
    -- slot's weekdays from today to the end of the year, at the slot's times. The slot's weekday
    -- is a TipoDiaSemana value (5900 Sunday ... 5906 Saturday).
    DECLARE @IdTipo INT
    SELECT TOP 1 @IdTipo = T.Id
    FROM [dbo].[TipoAgendaSports] T
    INNER JOIN [dbo].[GradeAula] G ON G.Id = @Id
    WHERE T.IdEmpresa = @IdEmpresa AND T.Aula = 1 AND T.Ativo = 1
      AND (T.IdCliente = G.IdCliente OR T.IdCliente IS NULL)
    ORDER BY CASE WHEN T.IdCliente IS NULL THEN 1 ELSE 0 END, T.Id
    IF @IdTipo IS NULL
        RETURN

    DECLARE @DiaSemana INT
    SELECT @DiaSemana = G.IdDiaSemana - 5899 FROM [dbo].[GradeAula] G WHERE G.Id = @Id
    DECLARE @Dia DATETIME
    SET @Dia = CAST(CONVERT(VARCHAR(8), GETDATE(), 112) AS DATETIME)
    WHILE DATEPART(WEEKDAY, @Dia) <> @DiaSemana
        SET @Dia = DATEADD(DAY, 1, @Dia)
    WHILE YEAR(@Dia) = YEAR(GETDATE())
    BEGIN
        INSERT INTO [dbo].[AgendaSports] (DataInicio, DataTermino, IdTipoAgendaSports, IdCliente, IdTurma,
                                          IdQuadra, IdCategoriaTurma, IdUsuario, Ativo, DataInclusao)
        SELECT CAST(CONVERT(VARCHAR(8), @Dia, 112) + ' ' + G.HoraInicio AS DATETIME),
               CAST(CONVERT(VARCHAR(8), @Dia, 112) + ' ' + G.HoraTermino AS DATETIME),
               @IdTipo, G.IdCliente, G.IdTurma, G.IdQuadra, G.IdCategoriaTurma, G.IdUsuario, 1, GETDATE()
        FROM [dbo].[GradeAula] G
        WHERE G.Id = @Id
        SET @Dia = DATEADD(DAY, 7, @Dia)
    END
END
