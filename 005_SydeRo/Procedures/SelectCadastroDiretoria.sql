CREATE PROCEDURE [dbo].[SelectCadastroDiretoria]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's directorates that are active or inactive as @Status says, whose name holds
    -- @CampoBusca (NULL or empty: all), by name.
    SELECT X.Id, X.Nome, X.Descricao, X.Codigo, X.IdEmpresa, X.Ativo, X.DataInclusao, X.DataAtualizacao
    FROM [dbo].[Diretoria] X
    WHERE X.IdEmpresa = @IdEmpresa
      AND X.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR X.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY X.Nome
END
