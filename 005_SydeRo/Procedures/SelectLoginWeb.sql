CREATE PROCEDURE [dbo].[SelectLoginWeb]
    @Login NVARCHAR(100),
    @Senha NVARCHAR(100),
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The active user whose login and password match, for the web portal: the current role (and
    -- its type), the company and its active designer (colours and logo), the user's image address
    -- and language, and whether the user has accepted the terms.
    SELECT U.Nome, U.Id AS IdUsuario, ISNULL(C.Id, 0) AS IdCargo, ISNULL(C.IdTipoCargo, 0) AS IdTipoCargo, C.Nome AS Cargo,
           U.Celular AS Telefone, U.Email, E.Nome AS NomeEmpresa, U.IdEmpresa, U.IdCompanhia,
           D.[Primary], D.PrimaryDark, D.Accent, D.PrimaryText, D.SecondaryText, D.Logo,
           @CaminhoImagem + U.Imagem AS ImagemUsuario, ISNULL(U.IdIdioma, 0) AS IdIdioma,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AceiteTermos] A WHERE A.IdUsuario = U.Id AND A.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS AceiteTermos
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[Empresa] E ON E.Id = U.IdEmpresa
    OUTER APPLY (SELECT TOP 1 X.Id, X.Nome, X.IdTipoCargo FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] X ON X.Id = UC.IdCargo
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC) C
    OUTER APPLY (SELECT TOP 1 DE.[Primary], DE.PrimaryDark, DE.Accent, DE.PrimaryText, DE.SecondaryText, DE.Logo FROM [dbo].[DesignerEmpresa] DE
                 WHERE DE.IdEmpresa = U.IdEmpresa AND DE.Ativo = 1 ORDER BY DE.Id DESC) D
    WHERE U.Login = @Login
      AND U.Senha = @Senha
      AND U.Ativo = 1
END
