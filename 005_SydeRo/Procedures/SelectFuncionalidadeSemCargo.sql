CREATE PROCEDURE [dbo].[SelectFuncionalidadeSemCargo]
    @IdCargo INT,
    @IdCargoLogado INT
AS
BEGIN
    -- The active features not yet linked to the role @IdCargo (an inactive link counts, as the
    -- insert finds it) that the role of the user asking, @IdCargoLogado, holds (0: all), by name.
    SELECT F.Id, F.Nome, F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[Funcionalidade] F
    WHERE F.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[FuncionalidadeCargo] X WHERE X.IdFuncionalidade = F.Id AND X.IdCargo = @IdCargo)
      AND (@IdCargoLogado = 0 OR EXISTS (SELECT 1 FROM [dbo].[FuncionalidadeCargo] L
                                          WHERE L.IdFuncionalidade = F.Id AND L.IdCargo = @IdCargoLogado AND L.Ativo = 1))
    ORDER BY F.Nome
END
