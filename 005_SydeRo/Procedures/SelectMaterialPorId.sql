CREATE PROCEDURE [dbo].[SelectMaterialPorId]
    @Id INT,
    @CaminhoImagemMaterial NVARCHAR(500) = NULL,
    @CaminhoArquivo NVARCHAR(500) = NULL
AS
BEGIN
    -- One material (EPI) with its category, form, active prices and active file (its media row),
    -- the picture under @CaminhoImagemMaterial and the file under @CaminhoArquivo.
    SELECT M.Id, M.Nome, M.Descricao, M.Codigo, M.CA, ISNULL(@CaminhoImagemMaterial, '') + M.Imagem AS Imagem, M.IdEmpresa,
           M.IdCategoriaMaterial, C.Nome AS CategoriaMaterial, MF.IdFormulario, F.Nome AS Formulario,
           P.ValorMinimo, P.ValorMaximo, P.ValorIdeal,
           MD.Id AS IdMidia, MD.Descricao AS DescricaoMidia, ISNULL(@CaminhoArquivo, '') + MD.NomeArquivo AS NomeArquivo, MD.Guid AS GUID,
           MD.Extensao, MD.Tamanho, MD.IdTipoMidia, MD.IdTipoArquivo, MD.IdTipoTabMidia, MD.IdUsuario, MD.DataInicio, MD.DataFim,
           M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Material] M
    LEFT JOIN [dbo].[CategoriaMaterial] C ON C.Id = M.IdCategoriaMaterial
    LEFT JOIN [dbo].[MaterialFormulario] MF ON MF.IdMaterial = M.Id AND MF.Ativo = 1
    LEFT JOIN [dbo].[Formulario] F ON F.Id = MF.IdFormulario
    LEFT JOIN [dbo].[MaterialPreco] P ON P.IdMaterial = M.Id AND P.Ativo = 1
    LEFT JOIN [dbo].[MaterialMidia] MM ON MM.IdMaterial = M.Id AND MM.Ativo = 1
    LEFT JOIN [dbo].[Midia] MD ON MD.Id = MM.IdMidia AND MD.Ativo = 1
    WHERE M.Id = @Id
END
