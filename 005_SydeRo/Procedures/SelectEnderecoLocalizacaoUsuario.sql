CREATE PROCEDURE [dbo].[SelectEnderecoLocalizacaoUsuario]
AS
BEGIN
    -- The origins of the best-route job: every active user who sent a position today, with that
    -- last position and the user's registered address (the latest), by user.
    SELECT U.CPF, U.Nome AS Colaborador, L.Latitude, L.Longitude, E.Logradouro, E.Numero, E.Bairro, CI.Nome AS Cidade, ES.UF
    FROM [dbo].[Usuario] U
    INNER JOIN [dbo].[LocalizacaoUsuarioNovo] L ON L.Id = (SELECT MAX(L1.Id) FROM [dbo].[LocalizacaoUsuarioNovo] L1
                                                       WHERE L1.IdUsuario = U.Id AND L1.Ativo = 1 AND CAST(L1.DataInclusao AS DATE) = CAST(GETDATE() AS DATE))
    INNER JOIN [dbo].[UsuarioEndereco] UE ON UE.Id = (SELECT MAX(UE1.Id) FROM [dbo].[UsuarioEndereco] UE1 WHERE UE1.IdUsuario = U.Id AND UE1.Ativo = 1)
    INNER JOIN [dbo].[Endereco] E ON E.Id = UE.IdEndereco
    INNER JOIN [dbo].[Cidade] CI ON CI.Id = E.IdCidade
    INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
    WHERE U.Ativo = 1
    ORDER BY U.Id
END
