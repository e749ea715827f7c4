CREATE PROCEDURE [dbo].[SelectExisteAvaliacaoClienteQuestionario]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether an evaluation's client questionnaire answer with this GUID was already received.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q WHERE Q.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
