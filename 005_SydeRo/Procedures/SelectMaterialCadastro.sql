CREATE PROCEDURE [dbo].[SelectMaterialCadastro]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL,
    @Status BIT
AS
BEGIN
    -- The company's materials (EPIs) that are active or inactive as @Status says, whose name,
    -- code or CA holds @CampoBusca (NULL or empty: all), by name, with their category, form and
    -- active prices.
    SELECT M.Id, M.Nome, M.Descricao, M.Codigo, M.CA, M.Imagem, M.IdEmpresa, M.IdCategoriaMaterial, C.Nome AS CategoriaMaterial,
           MF.IdFormulario, F.Nome AS Formulario, P.ValorMinimo, P.ValorMaximo, P.ValorIdeal,
           M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Material] M
    LEFT JOIN [dbo].[CategoriaMaterial] C ON C.Id = M.IdCategoriaMaterial
    LEFT JOIN [dbo].[MaterialFormulario] MF ON MF.IdMaterial = M.Id AND MF.Ativo = 1
    LEFT JOIN [dbo].[Formulario] F ON F.Id = MF.IdFormulario
    LEFT JOIN [dbo].[MaterialPreco] P ON P.IdMaterial = M.Id AND P.Ativo = 1
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR M.Nome LIKE '%' + @CampoBusca + '%' OR M.Codigo LIKE '%' + @CampoBusca + '%'
           OR M.CA LIKE '%' + @CampoBusca + '%')
    ORDER BY M.Nome
END
