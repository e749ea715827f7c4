CREATE PROCEDURE [dbo].[SelectRelatorioEspelhoEdicao]
    @IdDeslocamento INT,
    @IdTipoLocalIntermediario INT,
    @IdTipoApontamento INT
AS
BEGIN
    -- The active point of the journey with that kind (Inicio 3500, Termino 3501) and entry type
    -- (Turno 3400, Almoco 3401 ...), for the time-sheet edit form, with its names and the user's.
    SELECT L.Id, L.IdDeslocamento, L.GUID, D.GUID AS GUIDDeslocamento, L.Data, L.Hora, L.HoraEditada, L.Latitude, L.Longitude,
           L.StatusBateria, L.StatusRede, L.ImeiPrimario, L.ImeiSecundario, L.NumeroTelefone, L.NomeEquipamento,
           L.IdTipoApontamento, TA.Nome AS TipoApontamento, L.IdTipoLocalIntermediario, TL.Nome AS TipoLocalIntermediario,
           L.IdStatusLocalIntermediario, L.Observacao, U.Nome AS NomeUsuario, L.Ativo, L.DataInclusao, L.DataAtualizacao
    FROM [dbo].[LocalIntermediario] L
    INNER JOIN [dbo].[Deslocamento] D ON D.Id = L.IdDeslocamento
    LEFT JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    WHERE L.IdDeslocamento = @IdDeslocamento
      AND L.IdTipoLocalIntermediario = @IdTipoLocalIntermediario
      AND L.IdTipoApontamento = @IdTipoApontamento
      AND L.Ativo = 1
    ORDER BY L.Id
END
