CREATE PROCEDURE [dbo].[SelectRetornaIdAvaliacao]
    @guid NVARCHAR(100),
    @IdTipo INT
AS
BEGIN
    -- The id of the evaluation of this type received with this GUID (no row: none).
    SELECT TOP 1 A.Id FROM [dbo].[Avaliacao] A WHERE A.GUID = @guid AND A.IdTipoAvaliacao = @IdTipo ORDER BY A.Id
END
