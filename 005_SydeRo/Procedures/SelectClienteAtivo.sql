CREATE PROCEDURE [dbo].[SelectClienteAtivo]
    @IdEmpresa INT,
    @IdTipoEndereco INT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's active clients whose name, code or CNPJ holds @CampoBusca (NULL or empty:
    -- all), by name, with their active address of type @IdTipoEndereco.
    SELECT C.Id, C.Codigo, C.Nome, C.RazaoSocial, C.CNPJ, E.Logradouro, E.Numero, E.Bairro, E.CEP, E.Cidade, E.UF,
           ISNULL(E.Latitude, C.Latitude) AS Latitude, ISNULL(E.Longitude, C.Longitude) AS Longitude
    FROM [dbo].[Cliente] C
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF, EN.Latitude, EN.Longitude
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1 AND EN.IdTipoEndereco = @IdTipoEndereco
                 ORDER BY CE.Id DESC) E
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND (ISNULL(@CampoBusca, '') = '' OR C.Nome LIKE '%' + @CampoBusca + '%' OR C.Codigo LIKE '%' + @CampoBusca + '%' OR C.CNPJ LIKE '%' + @CampoBusca + '%')
    ORDER BY C.Nome
END
