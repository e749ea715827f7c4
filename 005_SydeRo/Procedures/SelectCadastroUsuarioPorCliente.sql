CREATE PROCEDURE [dbo].[SelectCadastroUsuarioPorCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200) = NULL,
    @Cliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- The user cadastro list (as SelectCadastroUsuario) narrowed to the users linked (an active
    -- wallet link) to one of the clients in @Cliente (NULL or empty: all).
    SELECT U.Id, U.Codigo, U.Nome, U.Login, U.CPF,
           C.Nome AS Cargo, S.Nome AS Superior, U.Ativo, U.DataInclusao, U.DataDesativado
    FROM [dbo].[Usuario] U
    OUTER APPLY (SELECT TOP 1 X.Nome FROM [dbo].[UsuarioCargo] UC INNER JOIN [dbo].[Cargo] X ON X.Id = UC.IdCargo
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL ORDER BY UC.Id DESC) C
    OUTER APPLY (SELECT TOP 1 UH.IdSuperior FROM [dbo].[UsuarioHierarquia] UH
                 WHERE UH.IdUsuario = U.Id AND UH.Ativo = 1 AND UH.DataFim IS NULL ORDER BY UH.Id DESC) H
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR U.Nome LIKE '%' + @CampoBusca + '%' OR U.Login LIKE '%' + @CampoBusca + '%'
           OR U.Codigo LIKE '%' + @CampoBusca + '%' OR U.CPF LIKE '%' + @CampoBusca + '%')
      AND (ISNULL(@Cliente, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1
                                               AND CHARINDEX(',' + CAST(L.IdCliente AS VARCHAR(10)) + ',', ',' + @Cliente + ',') > 0))
    ORDER BY U.Nome
END
