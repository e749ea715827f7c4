CREATE PROCEDURE [dbo].[SelectCadastroFamilia]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's families that are active or inactive as @Status says, whose name holds
    -- @CampoBusca (NULL or empty: all), by name.
    SELECT F.Id, F.Nome, F.Codigo, F.IdEmpresa, F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Familia] F
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR F.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY F.Nome
END
