CREATE PROCEDURE [dbo].[SelectRelatorioEspelhoEdicaoPontoDetalhe_V3]
    @IdUsuario INT,
    @IdEmpresa INT,
    @DataInicioReferencia DATETIME
AS
BEGIN
    -- The user's days of clock punches in the month of @DataInicioReferencia: arrival, break,
    -- return and leaving (date and hour), hours worked, the weekday's workload, extra hours and
    -- balance, the first arrival punch's GUID and the reference GUID the day's punches carry, and
    -- the app trip of that day with its approval; by day.
    SELECT H.IdUsuario, U.Nome, H.GUID, ISNULL(D.IdTipoStatusAprovacao, 0) AS IdTipoStatusAprovacao, D.IdTipoDeslocamentoAprovacao, D.ObservacaoAprovacao, D.Id AS IdDeslocamento,
           CASE WHEN H.Entrada IS NOT NULL THEN CONVERT(VARCHAR(10), H.Dia, 103) END AS DataChegada, H.Entrada AS HoraChegada,
           CASE WHEN H.SaidaAlmoco IS NOT NULL THEN CONVERT(VARCHAR(10), H.Dia, 103) END AS DataSaidaAlmoco, H.SaidaAlmoco AS HoraSaidaAlmoco,
           CASE WHEN H.VoltaAlmoco IS NOT NULL THEN CONVERT(VARCHAR(10), H.Dia, 103) END AS DataVoltaAlmoco, H.VoltaAlmoco AS HoraVoltaAlmoco,
           CASE WHEN H.Saida IS NOT NULL THEN CONVERT(VARCHAR(10), H.Dia, 103) END AS DataSaida, H.Saida AS HoraSaida,
           CONCAT(CASE WHEN H.Trabalhados < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.Trabalhados) < 600 THEN '0' ELSE '' END, ABS(H.Trabalhados) / 60, ':', RIGHT(CONCAT('0', ABS(H.Trabalhados) % 60), 2)) AS HorasTrabalhadas,
           CONCAT(CASE WHEN CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END < 0 THEN '-' ELSE '' END, CASE WHEN ABS(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END) < 600 THEN '0' ELSE '' END, ABS(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END) / 60, ':', RIGHT(CONCAT('0', ABS(CASE WHEN H.Trabalhados > H.Previstos THEN H.Trabalhados - H.Previstos ELSE 0 END) % 60), 2)) AS HorasExtras,
           CONVERT(VARCHAR(10), H.Dia, 103) AS Data, CONCAT(CASE WHEN H.Previstos < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.Previstos) < 600 THEN '0' ELSE '' END, ABS(H.Previstos) / 60, ':', RIGHT(CONCAT('0', ABS(H.Previstos) % 60), 2)) AS CargaHoraria,
           CONCAT(CASE WHEN H.Trabalhados - H.Previstos < 0 THEN '-' ELSE '' END, CASE WHEN ABS(H.Trabalhados - H.Previstos) < 600 THEN '0' ELSE '' END, ABS(H.Trabalhados - H.Previstos) / 60, ':', RIGHT(CONCAT('0', ABS(H.Trabalhados - H.Previstos) % 60), 2)) AS HorasSaldo, H.GUIDReferencia
    FROM (SELECT P.*, ISNULL((CAST(LEFT(P.Saida, 2) AS INT) * 60 + CAST(SUBSTRING(P.Saida, 4, 2) AS INT)) - (CAST(LEFT(P.Entrada, 2) AS INT) * 60 + CAST(SUBSTRING(P.Entrada, 4, 2) AS INT)), 0) - ISNULL((CAST(LEFT(P.VoltaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.VoltaAlmoco, 4, 2) AS INT)) - (CAST(LEFT(P.SaidaAlmoco, 2) AS INT) * 60 + CAST(SUBSTRING(P.SaidaAlmoco, 4, 2) AS INT)), 0) + ISNULL((CAST(LEFT(P.TerminoHoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.TerminoHoraExtra, 4, 2) AS INT)) - (CAST(LEFT(P.HoraExtra, 2) AS INT) * 60 + CAST(SUBSTRING(P.HoraExtra, 4, 2) AS INT)), 0) AS Trabalhados,
                 ISNULL((SELECT SUM((CAST(LEFT(CH.HoraTermino, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraTermino, 4, 2) AS INT)) - (CAST(LEFT(CH.HoraInicio, 2) AS INT) * 60 + CAST(SUBSTRING(CH.HoraInicio, 4, 2) AS INT))) FROM [dbo].[UsuarioCargaHoraria] CH
                         WHERE CH.IdUsuario = P.IdUsuario AND CH.Ativo = 1 AND CH.DiaSemana = DATEPART(WEEKDAY, P.Dia)), 0) AS Previstos
          FROM (SELECT RP.IdUsuario, RP.Data, CONVERT(DATE, RP.Data, 112) AS Dia,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9300 THEN RP.Hora END) AS Entrada,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9302 THEN RP.Hora END) AS SaidaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9303 THEN RP.Hora END) AS VoltaAlmoco,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9301 THEN RP.Hora END) AS Saida,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9304 THEN RP.Hora END) AS HoraExtra,
                       MAX(CASE WHEN RP.IdTipoBatidaPonto = 9305 THEN RP.Hora END) AS TerminoHoraExtra,
                       MIN(CASE WHEN RP.IdTipoBatidaPonto = 9300 THEN RP.GUID END) AS GUID, MIN(RP.GUIDReferencia) AS GUIDReferencia
                FROM [dbo].[RelogioPonto] RP
                INNER JOIN [dbo].[Usuario] U ON U.Id = RP.IdUsuario
                WHERE RP.Ativo = 1 AND RP.IdEmpresa = @IdEmpresa
                  AND LEFT(RP.Data, 6) = LEFT(CONVERT(VARCHAR(8), @DataInicioReferencia, 112), 6)
                  AND RP.IdUsuario = @IdUsuario
                GROUP BY RP.IdUsuario, RP.Data) P) H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[Deslocamento] D ON D.Id = (SELECT MAX(D1.Id) FROM [dbo].[Deslocamento] D1 WHERE D1.IdUsuario = H.IdUsuario AND D1.DataReferencia = H.Data AND D1.Ativo = 1)
    ORDER BY H.Data
END
