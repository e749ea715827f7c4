CREATE PROCEDURE [dbo].[SelectUsuarioClienteExtrair]
    @IdEmpresa INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @Status BIT
AS
BEGIN
    -- The export of the client wallets of SelectUsuarioClienteCadastro (same filters), by user and
    -- client.
    SELECT U.Codigo AS CodigoUsuario, U.Nome AS Usuario, C.Codigo AS CodigoCliente, C.Nome AS Cliente, C.CNPJ, E.Endereco,
           CONVERT(VARCHAR(10), UC.DataInclusao, 103) AS DataInclusao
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
