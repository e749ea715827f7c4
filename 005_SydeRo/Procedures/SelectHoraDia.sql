CREATE PROCEDURE [dbo].[SelectHoraDia]
    @IdEmpresa INT
AS
BEGIN
    -- The whole hours ('HH:mm') of the company's working day, from the hour of
    -- DataInicioExpediente to that of DataFimExpediente (00:00 to 23:00 where it has none).
    DECLARE @Hora INT, @Fim INT
    SELECT @Hora = ISNULL(DATEPART(HOUR, E.DataInicioExpediente), 0), @Fim = ISNULL(DATEPART(HOUR, E.DataFimExpediente), 23)
    FROM [dbo].[Empresa] E
    WHERE E.Id = @IdEmpresa

    CREATE TABLE #Hora (Hora NVARCHAR(5))
    WHILE @Hora <= @Fim
    BEGIN
        INSERT INTO #Hora (Hora) VALUES (RIGHT('0' + CAST(@Hora AS VARCHAR(2)), 2) + ':00')
        SET @Hora = @Hora + 1
    END

    SELECT Hora FROM #Hora ORDER BY Hora
END
