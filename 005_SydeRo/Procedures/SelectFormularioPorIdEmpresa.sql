CREATE PROCEDURE [dbo].[SelectFormularioPorIdEmpresa]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active forms, by name.
    SELECT F.Id, F.Nome, F.Descricao, F.IdTipoFormulario, F.IdTipoFuncionalidade, F.IdSegmento, F.Ordem, F.FlagPai, F.IdTipoItemPesquisa,
           F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Formulario] F
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1
    ORDER BY F.Nome
END
