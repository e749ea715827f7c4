CREATE PROCEDURE [dbo].[SelectContatoAppEdicao]
    @IdCliente INT
AS
BEGIN
    -- The client's active contacts for the app's edit screen, with the contact type's name.
    SELECT CC.IdCliente, C.Id AS IdContato, C.Descricao, C.IdTipoContato, V.Nome AS TipoContato
    FROM [dbo].[ClienteContato] CC
    INNER JOIN [dbo].[Contato] C ON C.Id = CC.IdContato
    LEFT JOIN [dbo].[Valor] V ON V.Id = C.IdTipoContato
    WHERE CC.IdCliente = @IdCliente
      AND CC.Ativo = 1
      AND C.Ativo = 1
    ORDER BY C.Id
END
