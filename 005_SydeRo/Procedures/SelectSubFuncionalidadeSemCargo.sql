CREATE PROCEDURE [dbo].[SelectSubFuncionalidadeSemCargo]
    @IdCargo INT
AS
BEGIN
    -- The active subfeatures not yet linked to the role @IdCargo (an inactive link counts, as the
    -- insert finds it), by name.
    SELECT S.Id, S.Nome, S.IdTipoSubFuncionalidade, S.IdTipoFuncionalidade, S.Ativo, S.DataInclusao, S.DataAtualizacao
    FROM [dbo].[SubFuncionalidade] S
    WHERE S.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[SubFuncionalidadeCargo] X WHERE X.IdSubFuncionalidade = S.Id AND X.IdCargo = @IdCargo)
    ORDER BY S.Nome
END
