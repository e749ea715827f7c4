CREATE PROCEDURE [dbo].[SelectEnderecoPorIdResponsavel]
    @IdResponsavel INT
AS
BEGIN
    -- The guardian's active address, with its city's name and state.
    SELECT TOP 1 E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.Logradouro, E.Numero,
           E.Complemento, E.Bairro, E.CEP, E.IdCidade, E.IdTipoEndereco, C.Nome AS Cidade, UF.UF,
           E.Latitude, E.Longitude, E.IdEmpresa
    FROM [dbo].[ResponsavelEndereco] RE
    INNER JOIN [dbo].[Endereco] E ON E.Id = RE.IdEndereco
    LEFT JOIN [dbo].[Cidade] C ON C.Id = E.IdCidade
    LEFT JOIN [dbo].[Estado] UF ON UF.Id = C.IdEstado
    WHERE RE.IdResponsavel = @IdResponsavel AND RE.Ativo = 1
    ORDER BY RE.Id DESC
END
