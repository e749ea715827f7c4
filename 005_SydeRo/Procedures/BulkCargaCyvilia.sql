CREATE PROCEDURE [dbo].[BulkCargaCyvilia]
AS
BEGIN
    -- The clients of the Cyvilia load become clients of its company (66): a client of that company
    -- with the same CNPJ takes the loaded code, name and address (from the latest loaded row of
    -- that CNPJ); the others are added, active. Products, users and the portfolio have their own
    -- loads.
    SELECT MAX(Id) AS Id INTO #Carga FROM [dbo].[CargaClienteCyvilia] WHERE ISNULL(CNPJ, '') <> '' GROUP BY CNPJ

    UPDATE [dbo].[Cliente]
    SET Codigo = (SELECT K.Codigo FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Nome = (SELECT K.Nome FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Logradouro = (SELECT K.Endereco FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Numero = (SELECT K.Numero FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Bairro = (SELECT K.Bairro FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        CEP = (SELECT K.CEP FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Cidade = (SELECT K.Cidade FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        UF = (SELECT K.UF FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        Rede = (SELECT K.Rede FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ),
        DataAtualizacao = GETDATE()
    WHERE IdEmpresa = 66
      AND EXISTS (SELECT 1 FROM [dbo].[CargaClienteCyvilia] K INNER JOIN #Carga U ON U.Id = K.Id WHERE K.CNPJ = Cliente.CNPJ)

    INSERT INTO [dbo].[Cliente] (Nome, RazaoSocial, CNPJ, Codigo, Logradouro, Numero, Bairro, CEP, Cidade, UF, Rede,
                Latitude, Longitude, IdEmpresa, Ativo, DataInclusao)
    SELECT K.Nome, K.Nome, K.CNPJ, K.Codigo, K.Endereco, K.Numero, K.Bairro, K.CEP, K.Cidade, K.UF, K.Rede,
           ISNULL(CAST(NULLIF(K.Latitude, '') AS FLOAT), 0), ISNULL(CAST(NULLIF(K.Longitude, '') AS FLOAT), 0), 66, 1, GETDATE()
    FROM [dbo].[CargaClienteCyvilia] K
    INNER JOIN #Carga U ON U.Id = K.Id
    WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Cliente] C WHERE C.IdEmpresa = 66 AND C.CNPJ = K.CNPJ)
END
