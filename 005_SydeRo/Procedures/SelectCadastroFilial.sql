CREATE PROCEDURE [dbo].[SelectCadastroFilial]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's branches (with the regional of their active link) that are active or inactive
    -- as @Status says, whose name holds @CampoBusca (NULL or empty: all), by name.
    SELECT X.Id, X.Nome, X.Descricao, X.Codigo, X.Sigla, RF.IdRegional, R.Nome AS Regional,
           X.IdEmpresa, X.Ativo, X.DataInclusao, X.DataAtualizacao
    FROM [dbo].[Filial] X
    LEFT JOIN [dbo].[RegionalFilial] RF ON RF.IdFilial = X.Id AND RF.Ativo = 1
    LEFT JOIN [dbo].[Regional] R ON R.Id = RF.IdRegional
    WHERE X.IdEmpresa = @IdEmpresa
      AND X.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR X.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY X.Nome
END
