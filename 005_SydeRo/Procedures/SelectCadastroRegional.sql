CREATE PROCEDURE [dbo].[SelectCadastroRegional]
    @IdEmpresa INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200)
AS
BEGIN
    -- The company's regionals (with their channel and the directorate of their active link) that
    -- are active or inactive as @Status says, whose name holds @CampoBusca (NULL or empty: all), by name.
    SELECT X.Id, X.Nome, X.Descricao, X.Codigo, X.IdCanal, C.Nome AS Canal, DR.IdDiretoria, D.Nome AS Diretoria,
           X.IdEmpresa, X.Ativo, X.DataInclusao, X.DataAtualizacao
    FROM [dbo].[Regional] X
    LEFT JOIN [dbo].[Canal] C ON C.Id = X.IdCanal
    LEFT JOIN [dbo].[DiretoriaRegional] DR ON DR.IdRegional = X.Id AND DR.Ativo = 1
    LEFT JOIN [dbo].[Diretoria] D ON D.Id = DR.IdDiretoria
    WHERE X.IdEmpresa = @IdEmpresa
      AND X.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR X.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY X.Nome
END
