CREATE PROCEDURE [dbo].[SelectUsuarioEnderecoLatLong]
    @IdUsuario INT
AS
BEGIN
    -- The user's active addresses with their city, state and position, latest first.
    SELECT EN.Id, EN.Ativo, EN.DataInclusao, EN.DataAtualizacao, EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP,
           EN.IdCidade, EN.IdTipoEndereco, CI.Nome AS Cidade, ES.UF, EN.Latitude, EN.Longitude, EN.IdEmpresa
    FROM [dbo].[UsuarioEndereco] UE
    INNER JOIN [dbo].[Endereco] EN ON EN.Id = UE.IdEndereco
    LEFT JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
    LEFT JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
    WHERE UE.IdUsuario = @IdUsuario AND UE.Ativo = 1 AND EN.Ativo = 1
    ORDER BY UE.Id DESC
END
