CREATE PROCEDURE [dbo].[SelectDetalhePontoEletronico]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The stops of the user's app trips in the period (the company's user), with their kind, place and
    -- status, the device's state and position; by day and hour.
    SELECT L.Id, L.Ativo, L.DataInclusao, L.DataAtualizacao, L.IdDeslocamento, L.GUID, D.GUID AS GUIDDeslocamento, ISNULL(L.Data, D.DataReferencia) AS Data, L.Hora,
           L.Latitude, L.Longitude, L.StatusBateria, L.StatusRede, L.ImeiPrimario, L.ImeiSecundario, L.NumeroTelefone, L.NomeEquipamento,
           L.IdTipoApontamento, TA.Nome AS TipoApontamento, L.IdTipoLocalIntermediario, TL.Nome AS TipoLocalIntermediario, L.Observacao,
           L.IdStatusLocalIntermediario, L.HoraEditada, U.Nome AS NomeUsuario
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    WHERE D.Ativo = 1 AND D.IdUsuario = @IdUsuario AND U.IdEmpresa = @IdEmpresa AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
    ORDER BY D.DataReferencia, L.Hora, L.Id
END
