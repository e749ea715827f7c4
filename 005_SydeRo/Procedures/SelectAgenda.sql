CREATE PROCEDURE [dbo].[SelectAgenda]
    @IdUsuario INT,
    @Data NVARCHAR(30)
AS
BEGIN
    -- The user's active agendas of the day of @Data, with the feature type's name.
    SELECT A.Id, A.Ativo, A.DataReferencia, V.Nome AS TipoFuncionalidade
    FROM [dbo].[Agenda] A
    LEFT JOIN [dbo].[Valor] V ON V.Id = A.IdTipoFuncionalidade
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) = CAST(@Data AS DATE)
    ORDER BY A.DataReferencia, A.Id
END
