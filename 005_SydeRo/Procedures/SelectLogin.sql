CREATE PROCEDURE [dbo].[SelectLogin]
    @Login NVARCHAR(100),
    @Senha NVARCHAR(100)
AS
BEGIN
    -- The active user whose login and password match, with the company's working hours and
    -- whether the user has accepted the terms.
    SELECT U.Id AS IdUsuario, U.IdEmpresa, E.DataInicioExpediente, E.DataFimExpediente,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AceiteTermos] A WHERE A.IdUsuario = U.Id AND A.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS AceiteTermos,
           CAST(1 AS BIT) AS Sucesso
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[Empresa] E ON E.Id = U.IdEmpresa
    WHERE U.Login = @Login
      AND U.Senha = @Senha
      AND U.Ativo = 1
END
