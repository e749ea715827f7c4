CREATE PROCEDURE [dbo].[SelectSolicitacaoMaterialItemApp]
    @IdSolicitacao INT,
    @CaminhoImagemMaterial NVARCHAR(500)
AS
BEGIN
    -- The request's active items, by material name, with the material's image address.
    SELECT I.Id, I.Ativo, I.IdMaterial, M.Nome AS Material, @CaminhoImagemMaterial + M.Imagem AS ImagemMaterial, I.Valor, I.Quantidade, I.Observacao
    FROM [dbo].[SolicitacaoMaterialItem] I
    INNER JOIN [dbo].[Material] M ON M.Id = I.IdMaterial
    WHERE I.IdSolicitacaoMaterial = @IdSolicitacao
      AND I.Ativo = 1
    ORDER BY M.Nome, I.Id
END
