CREATE PROCEDURE [dbo].[SelectPainelEquipe]
    @IdUsuario INT,
    @IdEmpresa INT,
    @Data DATETIME
AS
BEGIN
    -- The user's active location records in the company on the day of @Data, in time order and
    -- numbered from 1: place, battery, network, time (dd/mm/yyyy hh:mi:ss and hh:mi), location
    -- type and its name, device and the client.
    SELECT ROW_NUMBER() OVER (ORDER BY L.DataInclusao, L.Id) AS Ordem, L.IdUsuario, U.Nome, U.Codigo, U.Imagem,
           L.Latitude, L.Longitude, L.StatusBateria, L.StatusRede,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) + ' ' + CONVERT(VARCHAR(8), L.DataInclusao, 108) AS DataInclusao,
           LEFT(CONVERT(VARCHAR(8), L.DataInclusao, 108), 5) AS Horas,
           L.IdTipoLocalizacao, V.Nome AS TipoLocalizacao, L.NumeroTelefone, L.NomeEquipamento, C.Nome AS Cliente
    FROM [dbo].[LocalizacaoUsuarioNovo] L
    INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = L.IdTipoLocalizacao
    LEFT JOIN [dbo].[Cliente] C ON C.Id = L.IdCliente
    WHERE L.IdUsuario = @IdUsuario
      AND L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) = CAST(@Data AS DATE)
    ORDER BY L.DataInclusao, L.Id
END
