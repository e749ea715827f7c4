CREATE PROCEDURE [dbo].[SelectSolicitacaoMaterialApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's active material requests in the company, newest first, with the client and its
    -- address (street, number - district).
    SELECT S.Id, S.Ativo, S.GUID, S.NumeroSolicitacao, S.DataInclusao AS Data, C.Nome AS Cliente,
           CONCAT(C.Logradouro, ', ', C.Numero, ' - ', C.Bairro) AS Endereco
    FROM [dbo].[SolicitacaoMaterial] S
    INNER JOIN [dbo].[Cliente] C ON C.Id = S.IdCliente
    WHERE S.IdEmpresa = @IdEmpresa
      AND S.IdUsuario = @IdUsuario
      AND S.Ativo = 1
    ORDER BY S.DataInclusao DESC, S.Id DESC
END
