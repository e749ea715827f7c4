CREATE PROCEDURE [dbo].[SelectProcessoStatusAndamento]
    @guid NVARCHAR(100),
    @IdStatusProcesso INT
AS
BEGIN
    -- Whether the process received with this GUID is still in progress (status 6300, EmAndamento)
    -- with the status @IdStatusProcesso read before: only then may more of its activities come.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Processo] P
                                  WHERE P.GUID = @guid AND P.IdStatusProcesso = @IdStatusProcesso AND P.IdStatusProcesso = 6300) THEN 1 ELSE 0 END AS BIT)
END
