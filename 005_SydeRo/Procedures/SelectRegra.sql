CREATE PROCEDURE [dbo].[SelectRegra]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active rules, by rule type and description.
    SELECT R.Id, R.IdEmpresa, R.IdTipoRegra, R.Minimo, R.Maximo, R.IdTipoProporcao, R.IdCargo, R.IdTipoFuncionalidade,
           R.IdTipoFormulario, R.Descricao, R.IdFormulario, R.IdQuestionarioCriterio, R.Ativo, R.DataInclusao
    FROM [dbo].[Regra] R
    WHERE R.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
    ORDER BY R.IdTipoRegra, R.Descricao
END
