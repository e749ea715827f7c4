CREATE PROCEDURE [dbo].[SelectFormularioUpdate]
    @IdFormulario INT
AS
BEGIN
    -- One form for the edit form: one row per role it is actively given to (one row with no role
    -- when it has none).
    SELECT F.Id, F.Nome, F.Descricao, F.IdTipoFormulario, F.IdTipoFuncionalidade, F.IdSegmento, F.IdEmpresa, F.Ordem,
           F.FlagPai, F.PontuacaoGame, FC.IdCargo AS IdCargos
    FROM [dbo].[Formulario] F
    LEFT JOIN [dbo].[FormularioCargo] FC ON FC.IdFormulario = F.Id AND FC.Ativo = 1
    WHERE F.Id = @IdFormulario
    ORDER BY FC.IdCargo
END
