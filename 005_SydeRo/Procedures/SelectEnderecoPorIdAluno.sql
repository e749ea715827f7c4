CREATE PROCEDURE [dbo].[SelectEnderecoPorIdAluno]
    @IdAluno INT
AS
BEGIN
    -- The student's active address, with its city's name and state.
    SELECT TOP 1 E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.Logradouro, E.Numero,
           E.Complemento, E.Bairro, E.CEP, E.IdCidade, E.IdTipoEndereco, C.Nome AS Cidade, UF.UF,
           E.Latitude, E.Longitude, E.IdEmpresa
    FROM [dbo].[AlunoEndereco] AE
    INNER JOIN [dbo].[Endereco] E ON E.Id = AE.IdEndereco
    LEFT JOIN [dbo].[Cidade] C ON C.Id = E.IdCidade
    LEFT JOIN [dbo].[Estado] UF ON UF.Id = C.IdEstado
    WHERE AE.IdAluno = @IdAluno AND AE.Ativo = 1
    ORDER BY AE.Id DESC
END
