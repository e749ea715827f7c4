CREATE PROCEDURE [dbo].[SelectExisteGestaoPontoApontamento]
    @IdUsuario INT,
    @DataReferencia NVARCHAR(50),
    @IdTipoBatidaPonto INT
AS
BEGIN
    -- Whether the user's time sheet of that day (DataReferencia) already holds an active punch of that type.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[GestaoPontoApontamento] A INNER JOIN [dbo].[GestaoPonto] G ON G.Id = A.IdGestaoPonto WHERE G.IdUsuario = @IdUsuario AND G.Data = @DataReferencia AND A.IdTipoBatidaPonto = @IdTipoBatidaPonto AND A.Ativo = 1) THEN 1 ELSE 0 END AS BIT)
END
