CREATE PROCEDURE [dbo].[SelectFacilitiesCronograma]
    @IdEmpresa INT,
    @IdCliente INT,
    @IdUsuario INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The user's active facilities schedules of the company at the client, one row per active
    -- task (by weekday and time), with the images' addresses and the weekday's name.
    SELECT F.Id, F.Id AS IdFacilitiesCronograma, F.Nome, F.IdCliente, C.Nome AS Cliente, F.IdUsuario, U.Nome AS Usuario,
           @CaminhoArquivo + F.Imagem AS Imagem, F.Ativo, F.DataAtualizacao, F.IdEmpresa,
           T.Id AS IdFacilitiesCronogramaTarefa, T.QRCode, T.Descricao, T.Periodo, @CaminhoArquivo + T.Imagem AS Arquivo, T.Metragem, T.TempoMedio,
           T.Tipo, T.Horario, T.Horario AS HorarioInicio, T.HorarioTermino, T.IdTipoDiaSemana, DS.Nome AS DiaSemana,
           CAST(T.Ativo AS BIT) AS AtivoTarefa, T.DataAtualizacao AS DataAtualizacaoTarefa
    FROM [dbo].[FacilitiesCronograma] F
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.IdFacilitiesCronograma = F.Id AND T.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = F.IdUsuario
    LEFT JOIN [dbo].[Valor] DS ON DS.Id = T.IdTipoDiaSemana
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.IdCliente = @IdCliente
      AND F.IdUsuario = @IdUsuario
      AND F.Ativo = 1
    ORDER BY F.Nome, F.Id, T.IdTipoDiaSemana, T.Horario, T.Id
END
