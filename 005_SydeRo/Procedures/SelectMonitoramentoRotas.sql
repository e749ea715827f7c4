CREATE PROCEDURE [dbo].[SelectMonitoramentoRotas]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The path of one user of the company today: each position the app sent, in the order sent.
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY L.DataInclusao, L.Id) AS INT) AS Ordem, U.Id AS IdUsuario, U.Nome, U.Codigo, L.Latitude, L.Longitude, L.StatusBateria,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataInclusao, CONVERT(VARCHAR(8), L.DataInclusao, 108) AS Horas,
           L.NumeroTelefone, L.NomeEquipamento, L.StatusRede, CASE WHEN L.GPS = 1 THEN 'Sim' ELSE N'Não' END AS GPS
    FROM [dbo].[LocalizacaoUsuarioNovo] L
    INNER JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    WHERE L.IdUsuario = @IdUsuario AND U.IdEmpresa = @IdEmpresa AND L.Ativo = 1 AND CAST(L.DataInclusao AS DATE) = CAST(GETDATE() AS DATE)
    ORDER BY L.DataInclusao, L.Id
END
