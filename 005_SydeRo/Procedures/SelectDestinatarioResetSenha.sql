CREATE PROCEDURE [dbo].[SelectDestinatarioResetSenha]
    @Email NVARCHAR(200)
AS
BEGIN
    -- The active user of that e-mail address, with the current role: who the password reset
    -- e-mail goes to.
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Email, C.Nome AS Cargo
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] C ON C.Id = UC.IdCargo
    WHERE U.Email = @Email
      AND U.Ativo = 1
END
