CREATE PROCEDURE [dbo].[SelectDiasSemanas]
    @DataBase DATETIME
AS
BEGIN
    -- The seven days, Sunday to Saturday, of the week holding @DataBase: the day of the month
    -- and the date as dd/mm/yyyy.
    DECLARE @Inicio DATE = DATEADD(DAY, 1 - DATEPART(WEEKDAY, @DataBase), CAST(@DataBase AS DATE))

    SELECT DAY(DATEADD(DAY, N.Numero, @Inicio)) AS Id, CONVERT(VARCHAR(10), DATEADD(DAY, N.Numero, @Inicio), 103) AS Nome
    FROM (VALUES (0), (1), (2), (3), (4), (5), (6)) AS N(Numero)
    ORDER BY N.Numero
END
