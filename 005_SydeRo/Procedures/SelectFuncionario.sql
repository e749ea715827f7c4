CREATE PROCEDURE [dbo].[SelectFuncionario]
    @IdUsuario INT,
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = '',
    @IdCargo VARCHAR(MAX) = NULL,
    @Ativo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @CaminhoImagem VARCHAR(500) = NULL
AS
BEGIN
    -- The company's staff whose name, CPF or code holds the search text, one row per school they
    -- work at (a row without school when they have none), with their active directorate,
    -- regional, branch, role, channel and superior. Each list filter holds ids joined by commas
    -- (NULL or empty: no filter); @IdCliente keeps the staff of those schools.
    SELECT U.Id, U.Ativo, U.DataInclusao, U.DataAtualizacao, U.Codigo, U.Nome, U.Descricao, U.CPF,
           U.Login, U.Senha, ISNULL(@CaminhoImagem, '') + U.Imagem AS Imagem, U.IdEmpresa,
           UC.IdCliente, C.Nome AS Cliente, C.Nome AS Escola,
           UD.IdDiretoria, D.Nome AS Diretoria, UR.IdRegional, R.Nome AS Regional,
           UF.IdFilial, F.Nome AS Filial, UCA.IdCargo, CA.Nome AS Cargo,
           UCN.IdCanal, CN.Nome AS Canal, UH.IdSuperior, S.Nome AS Superior
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCliente] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 X.IdDiretoria FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UD
    LEFT JOIN [dbo].[Diretoria] D ON D.Id = UD.IdDiretoria
    OUTER APPLY (SELECT TOP 1 X.IdRegional FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UR
    LEFT JOIN [dbo].[Regional] R ON R.Id = UR.IdRegional
    OUTER APPLY (SELECT TOP 1 X.IdFilial FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UF
    LEFT JOIN [dbo].[Filial] F ON F.Id = UF.IdFilial
    OUTER APPLY (SELECT TOP 1 X.IdCargo FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UCA
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UCA.IdCargo
    OUTER APPLY (SELECT TOP 1 X.IdCanal FROM [dbo].[UsuarioCanal] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UCN
    LEFT JOIN [dbo].[Canal] CN ON CN.Id = UCN.IdCanal
    OUTER APPLY (SELECT TOP 1 X.IdSuperior FROM [dbo].[UsuarioHierarquia] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UH
    LEFT JOIN [dbo].[Usuario] S ON S.Id = UH.IdSuperior
    WHERE U.IdEmpresa = @IdEmpresa
      AND (U.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR U.CPF LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR U.Codigo LIKE '%' + ISNULL(@CampoBusca, '') + '%')
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UCA.IdCargo AS VARCHAR(20)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@Ativo, '') = '' OR CHARINDEX(',' + CAST(U.Ativo AS VARCHAR(1)) + ',', ',' + @Ativo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(UC.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY U.Nome, C.Nome
END
