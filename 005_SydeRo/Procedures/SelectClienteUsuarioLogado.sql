CREATE PROCEDURE [dbo].[SelectClienteUsuarioLogado]
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- All the active clients of the user's wallet, by name, with the logo's address, typology
    -- and banner names.
    SELECT C.Id, C.Ativo, C.Nome, C.RazaoSocial, C.CNPJ, C.Latitude, C.Longitude, C.GUID, C.Codigo,
           @CaminhoImagem + C.Logo AS Logo, COALESCE(E.Logradouro, C.Logradouro) AS Logradouro,
           COALESCE(E.Numero, C.Numero) AS Numero, COALESCE(E.Complemento, C.Complemento) AS Complemento,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade,
           COALESCE(E.UF, C.UF) AS UF,
           C.CorFarol, C.IdTipologia, C.IdTipoCliente, T.Nome AS Tipologia, C.Reponsavel, B.Nome AS Bandeira, C.Rede,
           C.IdBandeira, C.IdEmpresa
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    LEFT JOIN [dbo].[Tipologia] T ON T.Id = C.IdTipologia
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.Ativo = 1
    ORDER BY C.Nome
END
