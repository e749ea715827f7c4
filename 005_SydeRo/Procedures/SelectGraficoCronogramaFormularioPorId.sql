CREATE PROCEDURE [dbo].[SelectGraficoCronogramaFormularioPorId]
    @IdEmpresa INT,
    @IdUsuario INT,
    @TipoCronograma INT
AS
BEGIN
    -- The company's active forms of the schedule charts of the schedule type @TipoCronograma (0:
    -- all types), by description; @IdUsuario is the user asking.
    SELECT G.Id, G.Descricao, G.IdFormulario, G.IdEmpresa, G.TipoCronograma, G.Ativo, G.DataInclusao, G.DataAtualizacao
    FROM [dbo].[GraficoCronogramaFormulario] G
    WHERE G.IdEmpresa = @IdEmpresa
      AND G.Ativo = 1
      AND (@TipoCronograma = 0 OR G.TipoCronograma = @TipoCronograma)
    ORDER BY G.Descricao
END
