CREATE PROCEDURE [dbo].[SelectMesesAno]
AS
BEGIN
    -- The twelve months of the year, for the reference month of a document.
    SELECT M.IdMesReferencia, M.Mes
    FROM (VALUES (1, N'Janeiro'), (2, N'Fevereiro'), (3, N'Março'), (4, N'Abril'), (5, N'Maio'), (6, N'Junho'),
                 (7, N'Julho'), (8, N'Agosto'), (9, N'Setembro'), (10, N'Outubro'), (11, N'Novembro'), (12, N'Dezembro')) AS M(IdMesReferencia, Mes)
    ORDER BY M.IdMesReferencia
END
