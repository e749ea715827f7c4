CREATE PROCEDURE [dbo].[SelectCadastroClienteApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200),
    @Latitude NVARCHAR(50),
    @Longitude NVARCHAR(50),
    @IdTipoCliente NVARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's clients that are active or inactive as @Status says, whose name, code or CNPJ
    -- holds @CampoBusca (NULL or empty: all), of the client types in @IdTipoCliente (ids joined
    -- by commas, NULL or empty: all) and, for a user other than 0, in that user's wallet; by
    -- name, with the client type, banner, network and address (its active address, else the
    -- client's own columns; the id again as IdCliente, as the app reads them). @Latitude and
    -- @Longitude (the caller's position, "0" from the web) give each client's distance in km.
    SELECT C.Id, C.Id AS IdCliente, C.Codigo, C.Nome, C.RazaoSocial, C.CNPJ, C.IdTipoCliente, T.Nome AS TipoCliente, C.Latitude, C.Longitude,
           C.IdBandeira, B.Nome AS Bandeira, R.Nome AS Rede, C.Ativo, C.DataInclusao,
           COALESCE(E.Endereco, C.Logradouro + ', ' + C.Numero + ' - ' + C.Bairro + ' - ' + C.Cidade + '/' + C.UF) AS Endereco,
           CASE WHEN ISNULL(@Latitude, '0') = '0' AND ISNULL(@Longitude, '0') = '0' THEN NULL
                ELSE 111.045 * SQRT(POWER(C.Latitude - CAST(@Latitude AS FLOAT), 2) + POWER((C.Longitude - CAST(@Longitude AS FLOAT)) * COS(RADIANS(C.Latitude)), 2)) END AS Distancia
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[Valor] T ON T.Id = C.IdTipoCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[Rede] R ON R.Id = B.IdRede
    OUTER APPLY (SELECT TOP 1 CONCAT(EN.Logradouro, ', ', EN.Numero, ' - ', EN.Bairro, ' - ', CI.Nome, '/', ES.UF) AS Endereco
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR C.Nome LIKE '%' + @CampoBusca + '%' OR C.Codigo LIKE '%' + @CampoBusca + '%' OR C.CNPJ LIKE '%' + @CampoBusca + '%')
      AND (ISNULL(@IdTipoCliente, '') = '' OR ',' + @IdTipoCliente + ',' LIKE '%,' + CAST(C.IdTipoCliente AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdUsuario, 0) = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] UC WHERE UC.IdCliente = C.Id AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1))
    ORDER BY C.Nome
END
