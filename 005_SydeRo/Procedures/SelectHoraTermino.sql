CREATE PROCEDURE [dbo].[SelectHoraTermino]
    @IdDiaSemana VARCHAR(MAX) = NULL,
    @IdCliente INT,
    @IdCategoriaTurma INT,
    @IdQuadra INT,
    @IdTurma INT,
    @HoraInicio VARCHAR(5),
    @HoraTermino VARCHAR(5) = NULL
AS
BEGIN
    -- The end of a new timetable slot: the given end, or the start plus the class category's
    -- lesson length. Retorno 0, with the reason in HoraTermino, when an active slot of the school on
    -- one of the weekdays (ids joined by commas) already takes the court or the class in that time.
    DECLARE @Termino VARCHAR(5)
    SET @Termino = @HoraTermino
    IF ISNULL(@Termino, '') = ''
        SELECT @Termino = CONVERT(VARCHAR(5), DATEADD(MINUTE, C.DuracaoAula, CAST('20000101 ' + @HoraInicio AS DATETIME)), 108)
        FROM [dbo].[CategoriaTurma] C
        WHERE C.Id = @IdCategoriaTurma

    IF EXISTS (SELECT 1
               FROM [dbo].[GradeAula] G
               WHERE G.Ativo = 1 AND G.IdCliente = @IdCliente
                 AND (ISNULL(@IdDiaSemana, '') = '' OR CHARINDEX(',' + CAST(G.IdDiaSemana AS VARCHAR(20)) + ',', ',' + @IdDiaSemana + ',') > 0)
                 AND ((@IdQuadra > 0 AND G.IdQuadra = @IdQuadra) OR (@IdTurma > 0 AND G.IdTurma = @IdTurma))
                 AND G.HoraInicio < @Termino AND G.HoraTermino > @HoraInicio)
        SELECT CAST(0 AS BIT) AS Retorno, N'A quadra ou a turma já tem aula neste horário.' AS HoraTermino
    ELSE
        SELECT CAST(1 AS BIT) AS Retorno, @Termino AS HoraTermino
END
