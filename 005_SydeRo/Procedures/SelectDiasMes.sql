CREATE PROCEDURE [dbo].[SelectDiasMes]
    @DataBase DATETIME
AS
BEGIN
    -- Every day of the month holding @DataBase: the day of the month and the date as dd/mm/yyyy.
    DECLARE @Inicio DATE = DATEADD(DAY, 1 - DAY(@DataBase), CAST(@DataBase AS DATE))

    SELECT DAY(DATEADD(DAY, N.Numero, @Inicio)) AS Id, CONVERT(VARCHAR(10), DATEADD(DAY, N.Numero, @Inicio), 103) AS Nome
    FROM (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10), (11), (12), (13), (14), (15),
                 (16), (17), (18), (19), (20), (21), (22), (23), (24), (25), (26), (27), (28), (29), (30)) AS N(Numero)
    WHERE MONTH(DATEADD(DAY, N.Numero, @Inicio)) = MONTH(@Inicio)
    ORDER BY N.Numero
END
