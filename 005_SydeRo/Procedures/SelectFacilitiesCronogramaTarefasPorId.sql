CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaTarefasPorId]
    @Id INT
AS
BEGIN
    -- One schedule task with its weekday, active form, room and building, and its schedule's user.
    SELECT T.Id, T.IdFacilitiesCronograma, T.QRCode, T.Descricao, T.Periodo, T.IdTipoDiaSemana, DS.Nome AS DiaSemana, T.Metragem,
           T.Imagem AS Arquivo, T.Horario, T.HorarioTermino, T.Tipo, T.Justificativa, T.TempoMedio, F.IdUsuario,
           TF.IdFormulario, T.IdAmbienteLocalizacaoFacilities, A.IdLocalizacaoFacilities,
           T.Ativo, T.DataInclusao, T.DataAtualizacao
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] F ON F.Id = T.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Valor] DS ON DS.Id = T.IdTipoDiaSemana
    LEFT JOIN [dbo].[FacilitiesCronogramaTarefaFormulario] TF ON TF.IdFacilitiesCronogramaTarefa = T.Id AND TF.Ativo = 1
    LEFT JOIN [dbo].[AmbienteLocalizacaoFacilities] A ON A.Id = T.IdAmbienteLocalizacaoFacilities
    WHERE T.Id = @Id
END
