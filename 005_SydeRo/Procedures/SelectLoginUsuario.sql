CREATE PROCEDURE [dbo].[SelectLoginUsuario]
    @IdUsuario INT
AS
BEGIN
    -- The active user of that id, as SelectLogin returns it: the company's working hours and
    -- whether the user has accepted the terms.
    SELECT U.Id AS IdUsuario, U.IdEmpresa, E.DataInicioExpediente, E.DataFimExpediente,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AceiteTermos] A WHERE A.IdUsuario = U.Id AND A.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS AceiteTermos,
           CAST(1 AS BIT) AS Sucesso
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[Empresa] E ON E.Id = U.IdEmpresa
    WHERE U.Id = @IdUsuario
      AND U.Ativo = 1
END
