CREATE PROCEDURE [dbo].[SelectFormularioPorIdTipo]
    @IdEmpresa INT,
    @IdTipo INT
AS
BEGIN
    -- The company's active forms of the form kind @IdTipo, in their order and by name.
    SELECT F.Id, F.Nome, F.Descricao, F.IdTipoFormulario, F.IdTipoFuncionalidade, F.IdSegmento, F.Ordem, F.FlagPai, F.IdTipoItemPesquisa
    FROM [dbo].[Formulario] F
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.IdTipoFormulario = @IdTipo
      AND F.Ativo = 1
    ORDER BY F.Ordem, F.Nome
END
