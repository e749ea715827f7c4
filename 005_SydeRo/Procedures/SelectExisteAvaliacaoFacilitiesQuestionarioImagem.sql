CREATE PROCEDURE [dbo].[SelectExisteAvaliacaoFacilitiesQuestionarioImagem]
    @guid NVARCHAR(100),
    @guidAvaliacaoFacilitiesQuestionario NVARCHAR(100)
AS
BEGIN
    -- Whether a photo with this GUID of the facilities evaluation's answer with that GUID was
    -- already received (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoFacilitiesQuestionarioImagem] R
                                  WHERE R.GUID = @guid AND R.GUIDAvaliacaoFacilitiesQuestionario = @guidAvaliacaoFacilitiesQuestionario) THEN 1 ELSE 0 END AS BIT)
END
