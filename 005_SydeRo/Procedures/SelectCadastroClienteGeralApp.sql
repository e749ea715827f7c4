CREATE PROCEDURE [dbo].[SelectCadastroClienteGeralApp]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200),
    @Latitude NVARCHAR(50),
    @Longitude NVARCHAR(50)
AS
BEGIN
    -- Every client of the company that is active or inactive as @Status says, whose name, code or
    -- CNPJ holds @CampoBusca (NULL or empty: all), by name, with its main address. @Latitude and
    -- @Longitude (the caller's position, "0" from the web) give each client's distance in km.
    SELECT C.Id, C.Codigo, C.Nome, C.RazaoSocial, C.CNPJ, C.IdTipoCliente, C.Latitude, C.Longitude,
           E.Logradouro, E.Numero, E.Bairro, E.Cidade, E.UF, C.Ativo, C.DataInclusao,
           CASE WHEN ISNULL(@Latitude, '0') = '0' AND ISNULL(@Longitude, '0') = '0' THEN NULL
                ELSE 111.045 * SQRT(POWER(C.Latitude - CAST(@Latitude AS FLOAT), 2) + POWER((C.Longitude - CAST(@Longitude AS FLOAT)) * COS(RADIANS(C.Latitude)), 2)) END AS Distancia
    FROM [dbo].[Cliente] C
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR C.Nome LIKE '%' + @CampoBusca + '%' OR C.Codigo LIKE '%' + @CampoBusca + '%' OR C.CNPJ LIKE '%' + @CampoBusca + '%')
    ORDER BY C.Nome
END
