CREATE PROCEDURE [dbo].[SelectExtrairClientes]
    @IdEmpresa INT
AS
BEGIN
    -- Every client of the company (active or not) for a spreadsheet, by name, with its active
    -- address, network, banner and segment.
    SELECT C.Id, C.Codigo, C.Nome, C.RazaoSocial, C.CNPJ, C.InscricaoEstadual, E.Logradouro, E.Numero, E.Complemento,
           E.Bairro, E.CEP, E.Cidade, E.UF, C.Latitude, C.Longitude, B.Nome AS Bandeira, R.Nome AS Rede, S.Nome AS Segmento,
           C.Ativo, C.DataInclusao
    FROM [dbo].[Cliente] C
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[Rede] R ON R.Id = B.IdRede
    LEFT JOIN [dbo].[Segmento] S ON S.Id = C.IdSegmento
    WHERE C.IdEmpresa = @IdEmpresa
    ORDER BY C.Nome
END
