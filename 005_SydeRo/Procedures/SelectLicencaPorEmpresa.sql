CREATE PROCEDURE [dbo].[SelectLicencaPorEmpresa]
    @IdEmpresa INT,
    @Mes INT,
    @Ano INT
AS
BEGIN
    -- The licences the company used in the month: one row per user of the company registered by the
    -- month's end and not deactivated before its start, with the company, month and year; by name.
    DECLARE @Inicio DATETIME = CONVERT(DATETIME, CAST(@Ano * 10000 + @Mes * 100 + 1 AS VARCHAR(8)), 112)

    SELECT U.IdEmpresa, @Mes AS Mes, @Ano AS Ano, U.Nome AS Usuario, U.Login
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.DataInclusao < DATEADD(MONTH, 1, @Inicio)
      AND (U.Ativo = 1 OR U.DataDesativado >= @Inicio)
    ORDER BY U.Nome
END
