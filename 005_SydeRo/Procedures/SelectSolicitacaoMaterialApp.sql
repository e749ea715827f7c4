CREATE PROCEDURE [dbo].[SelectSolicitacaoMaterialApp]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The user's active material requests in the company, newest first, with the client and its
    -- address (street, number - district).
    SELECT S.Id, S.Ativo, S.GUID, S.NumeroSolicitacao, S.DataInclusao AS Data, C.Nome AS Cliente,
           CONCAT(COALESCE(E.Logradouro, C.Logradouro), ', ', COALESCE(E.Numero, C.Numero), ' - ', COALESCE(E.Bairro, C.Bairro)) AS Endereco
    FROM [dbo].[SolicitacaoMaterial] S
    INNER JOIN [dbo].[Cliente] C ON C.Id = S.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE S.IdEmpresa = @IdEmpresa
      AND S.IdUsuario = @IdUsuario
      AND S.Ativo = 1
    ORDER BY S.DataInclusao DESC, S.Id DESC
END
