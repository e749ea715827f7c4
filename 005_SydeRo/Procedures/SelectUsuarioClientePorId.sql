CREATE PROCEDURE [dbo].[SelectUsuarioClientePorId]
    @Id INT
AS
BEGIN
    -- One link of a user's client wallet with the user, the client and its active address.
    SELECT UC.Id, UC.IdUsuario, U.Nome AS Usuario, UC.IdCliente, C.Nome AS Cliente, C.CNPJ, E.Endereco,
           UC.Ativo, UC.DataInclusao, UC.DataAtualizacao
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 CONCAT(EN.Logradouro, ', ', EN.Numero, ' - ', EN.Bairro, ' - ', CI.Nome, '/', ES.UF) AS Endereco
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE UC.Id = @Id
END
