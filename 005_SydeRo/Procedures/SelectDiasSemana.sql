CREATE PROCEDURE [dbo].[SelectDiasSemana]
AS
BEGIN
    -- The weekdays for the timetable's day combo: the values of the TipoDiaSemana domain (5900),
    -- Sunday first.
    SELECT V.Id, V.Nome
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = 5900 AND V.Ativo = 1
    ORDER BY V.Id
END
