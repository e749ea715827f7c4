CREATE PROCEDURE [dbo].[SelectEstoqueEPI]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The user's active protective equipment stock in the company, by material name, with the
    -- status kind's name, the material's image address and its first active media and form.
    SELECT E.Id AS IdEstoqueEPI, E.IdMaterial, M.Nome AS Material, E.Qtde AS Quantidade, E.IdTipoStatusEstoqueEPI, V.Nome AS TipoStatus,
           (SELECT TOP 1 MM.IdMidia FROM [dbo].[MaterialMidia] MM WHERE MM.IdMaterial = M.Id AND MM.Ativo = 1 ORDER BY MM.Id) AS IdMidia,
           (SELECT TOP 1 MF.IdFormulario FROM [dbo].[MaterialFormulario] MF WHERE MF.IdMaterial = M.Id AND MF.Ativo = 1 ORDER BY MF.Id) AS IdFormulario,
           E.DataInclusao AS Data, E.IdAtualizacaoEstoqueEPI, @CaminhoImagem + M.Imagem AS Imagem, CAST(E.UtilizaMidia AS BIT) AS UtilizaMidia
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Material] M ON M.Id = E.IdMaterial
    LEFT JOIN [dbo].[Valor] V ON V.Id = E.IdTipoStatusEstoqueEPI
    WHERE E.IdEmpresa = @IdEmpresa
      AND E.IdUsuario = @IdUsuario
      AND E.Ativo = 1
    ORDER BY M.Nome, E.Id
END
