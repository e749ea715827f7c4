CREATE PROCEDURE [dbo].[SelectCadastroFormularioCoaching]
    @IdEmpresa INT,
    @Status BIT,
    @IdTipoFuncionalidade INT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's forms of the feature @IdTipoFuncionalidade that are active or inactive as
    -- @Status says, whose name holds @CampoBusca (NULL or empty: all), by name, with the form kind.
    SELECT F.Id, F.Nome, F.Descricao, F.IdTipoFormulario, V.Nome AS TipoFormulario, F.IdTipoFuncionalidade, F.Ordem,
           F.PontuacaoGame, F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Formulario] F
    LEFT JOIN [dbo].[Valor] V ON V.Id = F.IdTipoFormulario
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.IdTipoFuncionalidade = @IdTipoFuncionalidade
      AND F.Ativo = @Status
      AND (ISNULL(@CampoBusca, '') = '' OR F.Nome LIKE '%' + @CampoBusca + '%')
    ORDER BY F.Nome
END
