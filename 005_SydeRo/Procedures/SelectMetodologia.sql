CREATE PROCEDURE [dbo].[SelectMetodologia]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's active methodologies whose title holds @CampoBusca (NULL or empty: all), in
    -- their order, then by title.
    SELECT M.Id, M.Titulo, M.Descricao, M.Ordem, M.IdEmpresa, M.Ativo, M.DataInclusao, M.DataAtualizacao
    FROM [dbo].[Metodologia] M
    WHERE M.IdEmpresa = @IdEmpresa
      AND M.Ativo = 1
      AND (ISNULL(@CampoBusca, '') = '' OR M.Titulo LIKE '%' + @CampoBusca + '%')
    ORDER BY M.Ordem, M.Titulo
END
