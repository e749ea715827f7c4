CREATE PROCEDURE [dbo].[SelectExisteHistoricoChamadas]
    @guid NVARCHAR(100),
    @Numero NVARCHAR(50),
    @Data NVARCHAR(30)
AS
BEGIN
    -- Whether this call was already received: the same GUID, or the same number at the same date (dd/mm/yyyy).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[HistoricoChamadas] H WHERE H.GUID = @guid OR (H.Numero = @Numero AND H.Data = CONVERT(DATETIME, @Data, 103))) THEN 1 ELSE 0 END AS BIT)
END
