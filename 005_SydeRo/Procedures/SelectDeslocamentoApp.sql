CREATE PROCEDURE [dbo].[SelectDeslocamentoApp]
    @IdUsuario INT
AS
BEGIN
    -- The user's active trips, newest day first, one row per active stop (a trip without stops
    -- gives one row with IdLocalIntermediario 0), with the day's turn start (arrival) and turn
    -- end (departure) and the note, place and status names.
    SELECT D.Id, ISNULL(L.Id, 0) AS IdLocalIntermediario, D.DataReferencia, L.GUID, D.GUID AS GUIDDeslocamento,
           (SELECT MIN(C.Data) FROM [dbo].[LocalIntermediario] C WHERE C.IdDeslocamento = D.Id AND C.Ativo = 1 AND C.IdTipoApontamento = 3400 AND C.IdTipoLocalIntermediario = 3500) AS DataChegada,
           (SELECT MIN(C.Hora) FROM [dbo].[LocalIntermediario] C WHERE C.IdDeslocamento = D.Id AND C.Ativo = 1 AND C.IdTipoApontamento = 3400 AND C.IdTipoLocalIntermediario = 3500) AS HoraChegada,
           (SELECT MAX(C.Data) FROM [dbo].[LocalIntermediario] C WHERE C.IdDeslocamento = D.Id AND C.Ativo = 1 AND C.IdTipoApontamento = 3400 AND C.IdTipoLocalIntermediario = 3501) AS DataSaida,
           (SELECT MAX(C.Hora) FROM [dbo].[LocalIntermediario] C WHERE C.IdDeslocamento = D.Id AND C.Ativo = 1 AND C.IdTipoApontamento = 3400 AND C.IdTipoLocalIntermediario = 3501) AS HoraSaida,
           L.Data AS DataIntermediario, L.Hora AS HoraIntermediario, ISNULL(L.IdTipoApontamento, 0) AS IdTipoApontamento, TA.Nome AS TipoApontamento,
           ISNULL(L.IdTipoLocalIntermediario, 0) AS IdTipoLocalIntermediario, TL.Nome AS TipoLocalIntermediario,
           ISNULL(L.IdStatusLocalIntermediario, 0) AS IdStatusLocalIntermediario, L.Observacao, D.Ativo
    FROM [dbo].[Deslocamento] D
    LEFT JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    WHERE D.IdUsuario = @IdUsuario
      AND D.Ativo = 1
    ORDER BY D.DataReferencia DESC, D.Id DESC, L.Data, L.Hora, L.Id
END
