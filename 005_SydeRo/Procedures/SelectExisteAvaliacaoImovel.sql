CREATE PROCEDURE [dbo].[SelectExisteAvaliacaoImovel]
    @guid NVARCHAR(100),
    @IdTipo INT
AS
BEGIN
    -- Whether a property evaluation of this type with this GUID was already received (the app may
    -- send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoImovel] A WHERE A.GUID = @guid AND A.IdTipoAvaliacaoImovel = @IdTipo) THEN 1 ELSE 0 END AS BIT)
END
