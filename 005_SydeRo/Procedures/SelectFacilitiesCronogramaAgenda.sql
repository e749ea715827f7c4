CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaAgenda]
    @IdEmpresa INT,
    @IdCliente INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The facilities tasks planned in the user's active agenda of today, of the company's active
    -- schedules at the client (0: at every client), per schedule, in the agenda's order, with the
    -- planned times, the images' addresses and the weekday's name.
    SELECT F.Id, F.Id AS IdFacilitiesCronograma, F.Nome, F.IdCliente, C.Nome AS Cliente, F.IdUsuario, U.Nome AS Usuario,
           @CaminhoArquivo + F.Imagem AS Imagem, F.Ativo, F.DataAtualizacao, F.IdEmpresa,
           T.Id AS IdFacilitiesCronogramaTarefa, TA.Id AS IdFacilitiesCronogramaTarefaAgenda, T.QRCode, T.Descricao, T.Periodo,
           @CaminhoArquivo + T.Imagem AS Arquivo, T.Metragem, T.TempoMedio, T.Tipo, T.Horario, TA.HorarioInicio, TA.HorarioTermino,
           T.IdTipoDiaSemana, DS.Nome AS DiaSemana, CAST(TA.Ativo AS BIT) AS AtivoTarefa, TA.DataAtualizacao AS DataAtualizacaoTarefa
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] F ON F.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    LEFT JOIN [dbo].[Valor] DS ON DS.Id = T.IdTipoDiaSemana
    WHERE AG.IdUsuario = @IdUsuario
      AND AG.Ativo = 1
      AND TA.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) = CAST(GETDATE() AS DATE)
      AND F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
      AND (@IdCliente = 0 OR F.IdCliente = @IdCliente)
    ORDER BY F.Nome, F.Id, TA.Ordem, TA.Id
END
