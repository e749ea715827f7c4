CREATE PROCEDURE [dbo].[SelectCadastroSubCategoria]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's subcategories (through their category) that are active or inactive as
    -- @Status says, whose name holds @CampoBusca (NULL or empty: all), by name.
    SELECT S.Id, S.Nome, S.Descricao, S.Codigo, S.Generica, S.IdCategoria, C.Nome AS Categoria,
           S.Ativo, S.DataInclusao, S.DataAtualizacao
    FROM [dbo].[SubCategoria] S
    INNER JOIN [dbo].[Categoria] C ON C.Id = S.IdCategoria
    WHERE C.IdEmpresa = @IdEmpresa
      AND S.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR S.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY S.Nome
END
