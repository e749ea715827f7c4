CREATE PROCEDURE [dbo].[SelectMonitoramento]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The team on the map: each active user of the company with the last position the app sent
    -- today (its battery, network, phone and GPS state), by name.
    SELECT CAST(ROW_NUMBER() OVER (ORDER BY U.Nome, U.Id) AS INT) AS Ordem, U.Id AS IdUsuario, U.Nome, U.Codigo, L.Latitude, L.Longitude, L.StatusBateria,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataInclusao, CONVERT(VARCHAR(8), L.DataInclusao, 108) AS Horas,
           L.NumeroTelefone, L.NomeEquipamento, L.StatusRede, CASE WHEN L.GPS = 1 THEN 'Sim' ELSE N'Não' END AS GPS
    FROM [dbo].[Usuario] U
    INNER JOIN [dbo].[LocalizacaoUsuarioNovo] L ON L.Id = (SELECT MAX(L1.Id) FROM [dbo].[LocalizacaoUsuarioNovo] L1
                                                       WHERE L1.IdUsuario = U.Id AND L1.Ativo = 1 AND CAST(L1.DataInclusao AS DATE) = CAST(GETDATE() AS DATE))
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
    ORDER BY U.Nome, U.Id
END
