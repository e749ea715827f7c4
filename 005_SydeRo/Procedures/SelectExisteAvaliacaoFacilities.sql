CREATE PROCEDURE [dbo].[SelectExisteAvaliacaoFacilities]
    @guid NVARCHAR(100),
    @IdTipoFuncionalidade INT
AS
BEGIN
    -- Whether a facilities evaluation of this feature type with this GUID was already received
    -- (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoFacilities] R WHERE R.GUID = @guid AND R.IdTipoFuncionalidade = @IdTipoFuncionalidade) THEN 1 ELSE 0 END AS BIT)
END
