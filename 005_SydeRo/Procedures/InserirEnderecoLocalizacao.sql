CREATE PROCEDURE [dbo].[InserirEnderecoLocalizacao]
    @IdCliente INT,
    @Origem NVARCHAR(500),
    @Destino NVARCHAR(500),
    @Distancia NVARCHAR(100),
    @DistanciaValor INT,
    @Duracao NVARCHAR(100),
    @DuracaoValor INT,
    @CNPJ NVARCHAR(20),
    @CPF NVARCHAR(20)
AS
BEGIN
    -- Keeps one distance the maps service gave from a user (its CPF) to a client, in the client's
    -- company.
    INSERT INTO [dbo].[RespostaRotaGoogle] (Origem, Destino, Distancia, DistanciaValor, Duracao, DuracaoValor, IdEmpresa, IdCliente, CNPJ, CPF, Ativo, DataInclusao)
    SELECT @Origem, @Destino, @Distancia, @DistanciaValor, @Duracao, @DuracaoValor, C.IdEmpresa, C.Id, @CNPJ, @CPF, 1, GETDATE()
    FROM [dbo].[Cliente] C
    WHERE C.Id = @IdCliente
END
