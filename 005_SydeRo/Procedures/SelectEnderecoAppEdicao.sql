CREATE PROCEDURE [dbo].[SelectEnderecoAppEdicao]
    @IdCliente INT
AS
BEGIN
    -- The client's active addresses for the app's edit screen, with city, state and address type.
    SELECT CE.IdCliente, E.Id AS IdEndereco, E.CEP, E.Logradouro, E.Numero, E.Bairro, E.IdCidade, CI.Nome AS Cidade,
           E.IdTipoEndereco, V.Nome AS TipoEndereco, ES.Id AS IdUF, ES.UF
    FROM [dbo].[ClienteEndereco] CE
    INNER JOIN [dbo].[Endereco] E ON E.Id = CE.IdEndereco
    INNER JOIN [dbo].[Cidade] CI ON CI.Id = E.IdCidade
    INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
    LEFT JOIN [dbo].[Valor] V ON V.Id = E.IdTipoEndereco
    WHERE CE.IdCliente = @IdCliente
      AND CE.Ativo = 1
      AND E.Ativo = 1
    ORDER BY E.Id
END
