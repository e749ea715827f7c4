CREATE PROCEDURE [dbo].[SelectSubFuncionalidade]
    @IdUsuario INT,
    @IdTipoArea INT
AS
BEGIN
    -- The active sub-features linked to the user's current roles, by name (the model's areas
    -- carry no area type, so @IdTipoArea narrows nothing).
    SELECT DISTINCT S.Id, S.Ativo, S.Nome, S.IdTipoSubFuncionalidade, S.IdTipoFuncionalidade
    FROM [dbo].[SubFuncionalidade] S
    INNER JOIN [dbo].[SubFuncionalidadeCargo] SC ON SC.IdSubFuncionalidade = S.Id AND SC.Ativo = 1
    INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = SC.IdCargo AND UC.Ativo = 1 AND UC.DataFim IS NULL
    WHERE UC.IdUsuario = @IdUsuario
      AND S.Ativo = 1
    ORDER BY S.Nome
END
