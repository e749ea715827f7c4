CREATE PROCEDURE [dbo].[SelectFuncionarioPorId]
    @IdUsuario INT,
    @CaminhoImagem VARCHAR(500) = NULL
AS
BEGIN
    -- One member of staff for the staff form, one row per school they work at: their fields,
    -- active directorate, regional, branch, role, channel and superior, and their address.
    SELECT U.Id, U.Ativo, U.DataInclusao, U.DataAtualizacao, U.Codigo, U.Nome, U.Descricao, U.CPF,
           U.Login, U.Senha, ISNULL(@CaminhoImagem, '') + U.Imagem AS Imagem, U.IdEmpresa,
           UC.IdCliente, C.Nome AS Cliente, UD.IdDiretoria, UR.IdRegional, UF.IdFilial,
           UCA.IdCargo, UCN.IdCanal, UH.IdSuperior,
           E.Id AS IdEndereco, E.Logradouro, E.Numero, E.Complemento, E.Bairro, E.CEP,
           CI.Nome AS Cidade, ES.UF, E.Latitude, E.Longitude
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCliente] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 X.IdDiretoria FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UD
    OUTER APPLY (SELECT TOP 1 X.IdRegional FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UR
    OUTER APPLY (SELECT TOP 1 X.IdFilial FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UF
    OUTER APPLY (SELECT TOP 1 X.IdCargo FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UCA
    OUTER APPLY (SELECT TOP 1 X.IdCanal FROM [dbo].[UsuarioCanal] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UCN
    OUTER APPLY (SELECT TOP 1 X.IdSuperior FROM [dbo].[UsuarioHierarquia] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UH
    OUTER APPLY (SELECT TOP 1 X.IdEndereco FROM [dbo].[UsuarioEndereco] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UE
    LEFT JOIN [dbo].[Endereco] E ON E.Id = UE.IdEndereco
    LEFT JOIN [dbo].[Cidade] CI ON CI.Id = E.IdCidade
    LEFT JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
    WHERE U.Id = @IdUsuario
    ORDER BY C.Nome
END
