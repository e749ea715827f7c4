CREATE PROCEDURE [dbo].[SelectExtrairUsuarios]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's users that are active or inactive as @Status says, whose name, login, code or
    -- CPF holds @CampoBusca (NULL or empty: all), for a spreadsheet: by name, with their current
    -- role, superior, structure and contact data.
    SELECT U.Id, U.Codigo, U.Nome, U.Login, U.CPF,
           U.Celular, U.Email, U.DataAdmissao, U.PIS, U.CarteiraTrabalho, D.Nome AS Diretoria, R.Nome AS Regional, F.Nome AS Filial,
           C.Nome AS Cargo, S.Nome AS Superior, U.Ativo, U.DataInclusao, U.DataDesativado
    FROM [dbo].[Usuario] U
    OUTER APPLY (SELECT TOP 1 X.Nome FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] X ON X.Id = UC.IdCargo
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC) C
    OUTER APPLY (SELECT TOP 1 UH.IdSuperior FROM [dbo].[UsuarioHierarquia] UH
                 WHERE UH.IdUsuario = U.Id AND UH.Ativo = 1 AND UH.DataFim IS NULL ORDER BY UH.Id DESC) H
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    OUTER APPLY (SELECT TOP 1 X.Nome FROM [dbo].[UsuarioDiretoria] UD INNER JOIN [dbo].[Diretoria] X ON X.Id = UD.IdDiretoria
                 WHERE UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL ORDER BY UD.Id DESC) D
    OUTER APPLY (SELECT TOP 1 X.Nome FROM [dbo].[UsuarioRegional] UR INNER JOIN [dbo].[Regional] X ON X.Id = UR.IdRegional
                 WHERE UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL ORDER BY UR.Id DESC) R
    OUTER APPLY (SELECT TOP 1 X.Nome FROM [dbo].[UsuarioFilial] UF INNER JOIN [dbo].[Filial] X ON X.Id = UF.IdFilial
                 WHERE UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL ORDER BY UF.Id DESC) F
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR U.Nome LIKE '%' + @CampoBusca + '%' OR U.Login LIKE '%' + @CampoBusca + '%'
           OR U.Codigo LIKE '%' + @CampoBusca + '%' OR U.CPF LIKE '%' + @CampoBusca + '%')
    ORDER BY U.Nome
END
