CREATE PROCEDURE [dbo].[SelectUsuarioClienteCadastro]
    @IdEmpresa INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @Status BIT
AS
BEGIN
    -- The client wallets (user-client links) of the company's users that are active or inactive as
    -- @Status says, narrowed by @IdUsuarios and @IdCliente (ids joined by commas, NULL or empty:
    -- all), by user and client, with the client's active address.
    SELECT UC.Id, UC.IdUsuario, U.Nome AS Usuario, UC.IdCliente, C.Codigo AS CodigoCliente, C.Nome AS Cliente, C.CNPJ, E.Endereco,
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
    WHERE U.IdEmpresa = @IdEmpresa
      AND UC.Ativo = @Status
      AND (ISNULL(@IdUsuarios, '') = '' OR ',' + @IdUsuarios + ',' LIKE '%,' + CAST(UC.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdCliente, '') = '' OR ',' + @IdCliente + ',' LIKE '%,' + CAST(UC.IdCliente AS VARCHAR(10)) + ',%')
    ORDER BY U.Nome, C.Nome
END
