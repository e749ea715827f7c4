CREATE PROCEDURE [dbo].[SelectExisteRotaClienteQuestionarioResposta]
    @guid NVARCHAR(100)
AS
BEGIN
    -- Whether answers of the route answer received with this GUID were already kept (the caller
    -- passes the route answer's GUID).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RotaClienteQuestionarioResposta] Q
                                  INNER JOIN [dbo].[RotaResposta] R ON R.Id = Q.IdRotaResposta
                                  WHERE R.GUID = @guid) THEN 1 ELSE 0 END AS BIT)
END
