CREATE PROCEDURE [dbo].[SelectExisteCargaHorariaQuadra]
    @Id INT,
    @IdQuadra INT,
    @DiaSemana VARCHAR(MAX) = NULL,
    @HoraInicio VARCHAR(5),
    @HoraTermino VARCHAR(5)
AS
BEGIN
    -- Retorno 1, with the reason in Mensagem, when another active entry of the court's weekly
    -- hours (not @Id) on one of the weekdays (ids joined by commas) overlaps the given times.
    IF EXISTS (SELECT 1
               FROM [dbo].[QuadraCargaHoraria] H
               WHERE H.IdQuadra = @IdQuadra AND H.Ativo = 1 AND H.Id <> @Id
                 AND (ISNULL(@DiaSemana, '') = '' OR CHARINDEX(',' + CAST(H.DiaSemana AS VARCHAR(20)) + ',', ',' + @DiaSemana + ',') > 0)
                 AND H.HoraInicio < @HoraTermino AND H.HoraTermino > @HoraInicio)
        SELECT CAST(1 AS BIT) AS Retorno, N'Já existe carga horária neste dia e horário.' AS Mensagem
    ELSE
        SELECT CAST(0 AS BIT) AS Retorno, '' AS Mensagem
END
